using System.Resources;

// The user-visible strings of the plug-in, kept in ResourceStrings.resx beside this file.
internal static class ResourceStrings
{
    private static readonly ResourceManager Resources = new ResourceManager("ResourceStrings", typeof(ResourceStrings).Assembly);

    internal static string GetString(string key)
    {
        return Resources.GetString(key);
    }

    internal static string aor(string key)
    {
        return GetString(key);
    }
}
