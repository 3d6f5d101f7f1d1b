/*
 * Checks how GuiService chooses its language. Each case writes Lang.ini and .lng files into the
 * Language folder beside the executable, stores a code under AppSetting's registry key for the
 * current user, and builds a fresh service.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DraveRia.Tests
{
    public class GuiServiceTests
    {
        static readonly string LanguageFolder = Path.Combine(Application.StartupPath, "Language");

        /// <summary>
        /// Sets the saved language and makes the service again, as the program does, in the same
        /// process.
        /// </summary>
        static GuiService MakeService(string languageCode)
        {
            AppSetting setting = new AppSetting();
            RegistryKey key = Registry.CurrentUser.CreateSubKey(setting.RegistryKey);
            key.SetValue("Language", languageCode);
            key.Close();
            GuiService.ReleaseDefaultGuiService();
            return new GuiService();
        }

        [Fact]
        public void Language_IsPickedFromTheRegistry_AndFallsBackToEnglish()
        {
            Directory.CreateDirectory(LanguageFolder);
            // Lang.ini maps names to codes; Absent has a code but no .lng file, which the second
            // case relies on.
            File.WriteAllLines(Path.Combine(LanguageFolder, "Lang.ini"), new[] {
                "[Language]", "English=0409", "Tester=0999", "Absent=0888" });
            File.WriteAllLines(Path.Combine(LanguageFolder, "English.lng"), new[] {
                "[AdminControlPanel]", "PLAY=Play" });
            File.WriteAllLines(Path.Combine(LanguageFolder, "Tester.lng"), new[] {
                "[AdminControlPanel]", "PLAY=Spiel" });

            GuiService tester = MakeService("0999");
            Assert.Equal("Tester", tester.sLanguageName);
            Assert.Equal("Spiel", tester.GetLanuageString("PLAY", "AdminControlPanel", "d"));
            // A key missing from the .lng file gives the caller's default.
            Assert.Equal("d", tester.GetLanuageString("STOP", "AdminControlPanel", "d"));
            Assert.Equal("0999", tester.GetLanuageCode("Tester"));
            // An unknown name gives the English code 0409.
            Assert.Equal("0409", tester.GetLanuageCode("Klingon"));

            // Code 0888 maps to Absent, whose .lng file does not exist, so the service falls back
            // to English, its code and its strings.
            GuiService absent = MakeService("0888");
            Assert.Equal("English", absent.sLanguageName);
            Assert.Equal("0409", absent.sLanguageCode);
            Assert.Equal("Play", absent.GetLanuageString("PLAY", "AdminControlPanel", "d"));
        }
    }
}
