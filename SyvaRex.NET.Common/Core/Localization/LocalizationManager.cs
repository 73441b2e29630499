using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace SyvaRex.NET.Common.Core.Localization
{
    /// <summary>
    /// Texts from the calling assembly's Localization resources (Localization.resx, and
    /// Localization.xx.resx for the two-letter culture xx).
    /// </summary>
    public class LocalizationManager
    {
        /// <summary>
        /// The text stored under the key for the current UI culture, else the key itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLocalizedText(string key)
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (!resource.EndsWith(".Localization.resources"))
                    continue;
                ResourceManager resourceManager = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
                string text = resourceManager.GetString(key, CultureInfo.CurrentUICulture);
                if (text != null)
                    return text;
            }
            return key;
        }
    }
}
