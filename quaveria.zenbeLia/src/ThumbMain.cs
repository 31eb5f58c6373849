/*
 * Program entry: Main stores the arguments and skips the splash screen when the autostart argument
 * is present. It then enables visual styles, and Go runs frmMain's message loop until the form
 * closes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using quaveria.zenbeLia;
using System.Xml.Serialization;
using System.Threading;


namespace quaveria.zenbeLia
{
    class ThumbMain
    {
        internal static string[] argsv;
        internal static bool autostart = false;

        [STAThread]
        static void Main(string[] args)
        {
            argsv = args;
            foreach (string s in args)
            {
                // Arguments are trimmed and lowercased before comparing, so padded or upper-case
                // variants match, provided the constant itself is lowercase.
                if (s.Trim().ToLower() == Globals.ARGS_AUTOSTART)
                {
                    autostart = true;
                    break;
                }
            }
            Cursor.Current = Cursors.AppStarting;

            if (!autostart) {
                SplashScreen.SplashScreen.ShowSplashScreen();
                SplashScreen.SplashScreen.SetStatus("Starting up...");
            }
            try {
                Application.EnableVisualStyles();
                Application.DoEvents();
            }
            catch {
            }

            Go();
        }

        static void Go()
        {
            System.Threading.Thread.Sleep(100);
            Application.Run(new frmMain());
        }
    }
}
