using System.Resources;

namespace ValmeMex.Windows.Controls.Gauge
{
    /// <summary>
    /// Reads the library's message texts (Strings.resx) for the current UI culture.
    /// </summary>
    internal static class ResourceUtil
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("ValmeMex.Windows.Controls.Gauge.Strings", typeof(ResourceUtil).Assembly);

        public static string GetString(string key)
        {
            return resourceManager.GetString(key);
        }
    }
}
