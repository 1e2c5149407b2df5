using Microsoft.Win32;

namespace Sumo
{
    public static class RegistryHelper
    {
        private const string SoftwareKey = @"Software";
        private const string StartupKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// The application's key under HKCU\Software, made when missing. The caller closes it.
        /// </summary>
        public static RegistryKey GetApplicationRootKey(string applicationName, bool writable)
        {
            return GetSubKey(Registry.CurrentUser, SoftwareKey + @"\" + applicationName, writable);
        }

        /// <summary>
        /// A subkey of key, made when missing. The caller closes it.
        /// </summary>
        public static RegistryKey GetSubKey(RegistryKey key, string name, bool writable)
        {
            return key.OpenSubKey(name, writable) ?? key.CreateSubKey(name);
        }

        /// <summary>
        /// String values are written as their text, as Windows does with any object.
        /// </summary>
        public static void SetKeyValue(RegistryKey key, string name, object value, RegistryValueKind kind)
        {
            key.SetValue(name, kind == RegistryValueKind.String ? value.ToString() : value, kind);
        }

        public static bool HasStartup(string applicationName)
        {
            using (var key = GetSubKey(Registry.CurrentUser, StartupKey, false))
            {
                return key.GetValue(applicationName) != null;
            }
        }

        public static void AddStartup(string applicationName, string path)
        {
            using (var key = GetSubKey(Registry.CurrentUser, StartupKey, true))
            {
                key.SetValue(applicationName, path);
            }
        }

        public static void RemoveStartup(string applicationName)
        {
            using (var key = GetSubKey(Registry.CurrentUser, StartupKey, true))
            {
                key.DeleteValue(applicationName, false);
            }
        }
    }
}
