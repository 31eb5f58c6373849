/*
 * Reads and writes named string values under HKCU\Software\quaveria\quaveria Thumbnailer, a fixed
 * per-user location shared by every version. GetStringRegistryValue falls back to the caller's
 * default when the key or value is missing or any exception occurs. SetStringRegistryValue creates
 * the company and application subkeys on first use and ignores all failures.
 */
using System;
using System.Windows.Forms;

namespace SplashScreen
{
    public class RegistryAccess
    {
        private const string SOFTWARE_KEY = "Software";
        private const string COMPANY_NAME = "quaveria";
        private const string APPLICATION_NAME = "quaveria Thumbnailer";

        //Public methods
        public static String GetStringRegistryValue(string key, string defaultValue)
        {
            try
            {
                Microsoft.Win32.RegistryKey software = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, false);
                Microsoft.Win32.RegistryKey companySubKey = software.OpenSubKey(COMPANY_NAME, false);

                if (companySubKey != null)
                {
                    Microsoft.Win32.RegistryKey applicationSubKey = companySubKey.OpenSubKey(APPLICATION_NAME, true);

                    if (applicationSubKey != null)
                    {
                        string[] valueNames = applicationSubKey.GetValueNames();

                        foreach (string valueName in valueNames)
                        {
                            // Case-sensitive match on the value name; a non-string value fails the
                            // cast and yields defaultValue through the catch.
                            if (valueName == key)
                                return (String)(applicationSubKey.GetValue(valueName));
                        }
                    }
                }
            }
            catch {
            }

            return defaultValue;
        }

        public static void SetStringRegistryValue(string key, string stringValue)
        {
            try
            {
                // Software must be opened writable here, because CreateSubKey on a read-only
                // handle throws and the write would be lost in the empty catch.
                Microsoft.Win32.RegistryKey software = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, true);
                Microsoft.Win32.RegistryKey companySubKey = software.CreateSubKey(COMPANY_NAME);

                if (companySubKey != null)
                {
                    Microsoft.Win32.RegistryKey applicationSubKey = companySubKey.CreateSubKey(APPLICATION_NAME);

                    if (applicationSubKey != null)
                    {
                        applicationSubKey.SetValue(key, stringValue);
                    }
                }
            }
            catch {
            }
        }
    }
}
