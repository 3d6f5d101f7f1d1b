/*
 * Chooses the user-interface language at start-up and reads translated strings from per-language
 * INI files in the Language folder next to the executable. The constructor first takes a language
 * code from the user registry key named by the default AppSetting. If that key has no Language
 * value, or the key does not exist, it uses the system default from the local-machine language key
 * instead. It maps the code to a name through the Language section of Lang.ini, falls back to
 * English when no matching .lng file exists, writes the code back and points the static
 * LanguageIniPath at that name's file. The last instance constructed is kept as the shared default
 * that GetDefaultGuiService returns.
 */
namespace DraveRia
{
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Windows.Forms;
    using TalviVel;
    using Microsoft.Win32;
    internal class GuiService
    {
        public string sLanguageName;
        /// <summary>
        /// Kept when neither registry source supplies a code, or when reading one fails.
        /// </summary>
        public string sLanguageCode = "0409";
        public static string LanguageIniPath = Application.StartupPath + @"\Language\";
        public GuiService()
        {
            m_Setting = AppSetting.GetDefaultSetting();
            
            // Opened writable so that the chosen code can be stored back further down, where the
            // key is also closed.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(m_Setting.RegistryKey, true);
            if (key != null)
            {
                if (key.GetValue("Language") == null)
                {
                    try
                    {
                        // A missing key2 or a missing Default value throws inside the try. In that
                        // case the code keeps its previous value and the error is only written to
                        // the console.
                        using (RegistryKey key2 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Nls\Language"))
                            this.sLanguageCode = key2.GetValue("Default").ToString();
                    }
                    catch (System.Exception exception) { Console.WriteLine("Load language error: " + exception.Message); }
                }
                else
                {
                    this.sLanguageCode = (string)key.GetValue("Language", this.sLanguageCode);
                }
            }
            else
            {

                try
                {
                    using (RegistryKey key3 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Nls\Language"))
                        this.sLanguageCode = key3.GetValue("Default").ToString();
                }
                catch (System.Exception exception) { Console.WriteLine("Load language error: " + exception.Message); }
            }
            // Codes missing from Lang.ini and codes without a .lng file both end up as English
            // here.
            this.sLanguageName = this.GetLanuageName(this.sLanguageCode, "English");

            if( this.sLanguageName == "English")
            {
                // Keeps the stored code in step with the English fallback, so a code without a
                // language file is not written back.
                this.sLanguageCode = "0409";
            }
            // This is a static field; it is set from the folder each time, so a second GuiService
            // in the same process points at its own file.
            GuiService.LanguageIniPath = Application.StartupPath + @"\Language\" + this.sLanguageName + ".lng";
            if (key != null)
            {
                // Written back only when the user key already exists; it is never created here.
                key.SetValue("Language", this.sLanguageCode);
                key.Close();
            }
            g_GuiService = this;
        }
        
        public static GuiService GetDefaultGuiService()
        {
            return g_GuiService;
        }

        public static void ReleaseDefaultGuiService()
        {
            g_GuiService = null;
        }

        public string GetLanuageString(string Key, string Session, string DefaultString)
        {
            // Returns DefaultString when the current language file is missing, and also when the
            // file has no entry or an empty entry for the key.
            if (File.Exists(GuiService.LanguageIniPath))
            {
                string value = new GetIniFile(GuiService.LanguageIniPath).GetStrValue(Session, Key, string.Empty);
                if (value == string.Empty)
                {
                    value = DefaultString;
                }
                return value;
            }
            return DefaultString;
        }

        public string GetLanuageName(string sLanguageCode, string sDefaultString)
        {
            GetIniFile file = new GetIniFile(Application.StartupPath + @"\Language\Lang.ini");
            string name = "English";
            NameValueCollection section = new NameValueCollection();
            file.GetAllValue("Language", ref section);
            // The first name in the section whose value equals the code wins. With no match the
            // name stays English, which is still checked for a file. Example: an entry Name=code
            // in Lang.ini without a Name.lng file returns sDefaultString.
            foreach (string keyName in section)
            {
                if (section[keyName] == sLanguageCode)
                {
                    name = keyName;
                    break;
                }
            }
            if (File.Exists(Application.StartupPath + @"\Language\" + name + ".lng"))
            {
                return name;
            }
            return sDefaultString;
        }

        public string GetLanuageCode(string sLanguageName)
        {
            GetIniFile file = new GetIniFile(Application.StartupPath + @"\Language\Lang.ini");
            string code = "0409";
            NameValueCollection section = new NameValueCollection();
            file.GetAllValue("Language", ref section);
            // Reverse lookup to GetLanuageName: returns the value of the first key equal to the
            // name, or 0409 when no key matches.
            foreach (string keyName in section)
            {
                if (keyName == sLanguageName)
                {
                    code = section[keyName];
                    break;
                }
            }
            return code;
        }

        public NameValueCollection GetSection(string SectionName)
        {
            GetIniFile file = new GetIniFile(Application.StartupPath + @"\Language\Lang.ini");
            NameValueCollection section = new NameValueCollection();
            file.GetAllValue(SectionName, ref section);
            return section;
        }

        public NameValueCollection GetSection(string SectionName, string path)
        {
            // Works like the other overload but reads the INI file at the given path instead of
            // Lang.ini.
            GetIniFile file = new GetIniFile(path);
            NameValueCollection section = new NameValueCollection();
            file.GetAllValue(SectionName, ref section);
            return section;
        }

        private static GuiService g_GuiService = null;
        private static AppSetting m_Setting = null;
    }
}
