/*
 * Treats any registry value other than the string "0" as set, including a missing value.
 */
using Microsoft.Win32;

internal sealed class RegistryFlags
{
    internal static bool IsRegistryFlagSet(string valueName, RegistryKey regKey)
    {
        string str = (string)regKey.GetValue(valueName);
        if (str == "0")
            return false;
        return true;
    }
}
