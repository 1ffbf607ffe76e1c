namespace Voyager_Content_Manager
{
    using System.Runtime.InteropServices;
    using System.Text;

    // Read and write data in an INI file
    internal class IniFile
    {
        public string path;

        /// <summary>
        /// The return type is declared as long, while the Win32 function returns a 32-bit BOOL.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(
                string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
                string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// No check is made that the file exists; a missing file makes reads return the empty
        /// default.
        /// </summary>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /**
            <summary>
                Write Data to the INI File
            </summary>
            <PARAM name="Section">
                Section name
            </PARAM>
            <PARAM name="Key">
                Key Name
            </PARAM>
            <PARAM name="Value">
                Value Name
            </PARAM>
        **/
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /**
            <summary>
                Read Data Value From the Ini File
            </summary>
            <PARAM name="Section">
                Section name
            </PARAM>
            <PARAM name="Key">
                Key Name
            </PARAM>
        **/
        public string IniReadValue(string Section, string Key)
        {
            // Values longer than 254 characters are cut off, since the buffer holds 255 characters
            // including the terminating null.
            StringBuilder temp = new StringBuilder(255);
            // The empty-string default means a missing key and an empty value cannot be told
            // apart.
            GetPrivateProfileString(Section, Key, "", temp,
                                    255, this.path);
            return temp.ToString();

        }
    }//end class IniFile
}
