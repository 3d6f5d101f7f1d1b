/*
 * Checks that ResolutionTypeChanged fires only on a real change and that a new AppSetting reads
 * back values set through another instance.
 */
using System.Collections.Generic;
using Xunit;

namespace DraveRia.Tests
{
    public class AppSettingTests
    {
        [Fact]
        public void Settings_KeepChangedValues_AndReportResolutionChangesOnly()
        {
            AppSetting setting = new AppSetting();
            setting.ResolutionType = 0;
            List<string> changes = new List<string>();
            setting.ResolutionTypeChanged += (s, oldValue, newValue) => changes.Add(oldValue + ">" + newValue);

            setting.ResolutionType = 2;
            // Assigning the same value again raises nothing, so only "0>2" is recorded.
            setting.ResolutionType = 2;
            Assert.Equal(new[] { "0>2" }, changes);

            setting.MirrorMode = 1;
            AppSetting reread = new AppSetting();
            Assert.Equal(1, reread.MirrorMode);
            Assert.Equal(2, reread.ResolutionType);
            // The newest instance is the one GetDefaultSetting returns.
            Assert.Same(reread, AppSetting.GetDefaultSetting());
            reread.MirrorMode = 0;
        }
    }
}
