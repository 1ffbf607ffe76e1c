using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// A RichTextBox that uses the RichEdit 5.0 control (msftedit.dll) where Windows has it, and
    /// the plain one elsewhere.
    /// </summary>
    public class RichEdit50 : RichTextBox
    {
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (LoadLibrary("msftedit.dll") != IntPtr.Zero)
                    cp.ClassName = "RICHEDIT50W";
                return cp;
            }
        }
    }
}
