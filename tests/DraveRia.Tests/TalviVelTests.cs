/*
 * Checks that GetIniFile reads a temporary INI file by section and key, ignoring case, and returns
 * the caller's default for commented, missing or non-numeric entries, including after the file is
 * deleted.
 */
using System.Collections.Specialized;
using System.IO;
using TalviVel;
using Xunit;

namespace DraveRia.Tests
{
    public class TalviVelTests
    {
        [Fact]
        public void GetIniFile_ReadsSectionsAndKeys_AndGivesDefaultsForWhatIsMissing()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] {
                "[Language]",
                "English = 0409",
                "; Deutsch=0407",
                "Size=12",
                "Width=wide",
                "[Other]",
                "Name=x" });
            using (GetIniFile ini = new GetIniFile(path))
            {
                Assert.Equal("0409", ini.GetStrValue("Language", "English", "d"));
                Assert.Equal("0409", ini.GetStrValue("LANGUAGE", "english", "d"));
                // The semicolon line is a comment, so its key is found under neither spelling.
                Assert.Equal("d", ini.GetStrValue("Language", "; Deutsch", "d"));
                Assert.Equal("d", ini.GetStrValue("Language", "Deutsch", "d"));
                Assert.Equal("d", ini.GetStrValue("Missing", "English", "d"));
                Assert.Equal(12, ini.GetIntValue("Language", "Size", 3));
                // Width holds "wide", which is not an integer, so the default 3 comes back.
                Assert.Equal(3, ini.GetIntValue("Language", "Width", 3));

                NameValueCollection all = new NameValueCollection();
                ini.GetAllValue("Language", ref all);
                // Only the Language section's keys appear, in file order; the commented line and
                // Name from Other are left out.
                Assert.Equal(new[] { "English", "Size", "Width" }, all.AllKeys);
                Assert.Equal("wide", all["Width"]);
            }
            File.Delete(path);

            // Construction succeeds on the deleted path, and lookups return their defaults.
            GetIniFile none = new GetIniFile(path);
            Assert.Equal("d", none.GetStrValue("Language", "English", "d"));
            Assert.Equal(7, none.GetIntValue("Language", "Size", 7));
        }
    }
}
