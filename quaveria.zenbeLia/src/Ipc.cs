/*
 * Keeps named string values under HKLM\Software\Localization\<ProductVersion>, one subkey per
 * product version, so a new version reads none of the values an older one wrote. FindWindowString
 * returns a stored value or the caller's default, and SetWindowString creates the keys as needed;
 * both swallow every exception. Support.SaveDate writes its encrypted date here under the name
 * Guid, next to its per-user copy.
 */
using System;
using System.Web;
using System.Windows.Forms;
using quaveria.zenbeLia;
using Microsoft.Win32;

namespace quaveria.zenbeLia
{
    class IpcReg
    {
        internal static string FindWindowString(string key, string defaultValue)
        {
            try
            {
                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software", false);
                RegistryKey companySubKey = software.OpenSubKey("Localization", false);
                if (companySubKey != null)
                {
                    RegistryKey applicationSubKey = companySubKey.OpenSubKey(Application.ProductVersion, true);
                    if (applicationSubKey != null)
                    {
                        string[] subKeys = applicationSubKey.GetValueNames();
                        foreach (string subKey in subKeys)
                        {
                            // The comparison is exact and case-sensitive; a value whose data is
                            // not a string makes the cast throw, which ends in defaultValue.
                            if (subKey == key)
                                return (String)(applicationSubKey.GetValue(subKey));
                        }
                    }
                }
            }
            catch
            {
            }
            return defaultValue;
        }

        /// <summary>
        /// Failures such as denied write access are dropped silently, so callers cannot tell
        /// whether the value was stored.
        /// </summary>
        internal static void SetWindowString(string key, string stringValue)
        {
            try
            {
                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software", true);
                RegistryKey companySubKey = software.CreateSubKey("Localization");
                if (companySubKey != null)
                {
                    RegistryKey applicationSubKey = companySubKey.CreateSubKey(Application.ProductVersion);
                    if (applicationSubKey != null)
                    {
                        applicationSubKey.SetValue(key, stringValue);
                    }
                }
            }
            catch
            {
            }
        }
    }

    internal class DoNotObfuscateAttribute : Attribute { }
}
