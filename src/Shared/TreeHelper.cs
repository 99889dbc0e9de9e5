/*
 * Cuts a tree key at its first "*", so "12*a*b" gives "12", and a key with no "*" comes back
 * unchanged.
 */
namespace App_ConsoleDx.Shared;

public static class TreeHelper
{
    public static string GetStoreKeyFromTreeKey(string key)
    {
        int index = key.IndexOf("*");
        if (index != -1)
        {
            return key.Substring(0, index);
        }
        else
        {
            return key;
        }
    }
}
