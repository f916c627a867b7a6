using System.Collections.Generic;

namespace Priritia.DesktopSearch.Common.Configuration
{
    public static class GuiLanguage
    {
        /// <summary>
        /// Two-letter codes of the GUI languages that UI strings are shipped for.
        /// </summary>
        public static readonly IList<string> SupportedLanguages = new[] { "en" };
    }
}
