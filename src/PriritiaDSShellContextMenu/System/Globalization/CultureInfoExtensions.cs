using Priritia.DesktopSearch.Common.Configuration;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Priritia.DesktopSearch.ShellContextMenu.System.Globalization
{
    public static class CultureInfoExtensions
    {
        /// <summary>
        /// Sets CurrentCulture, which controls formatting, not CurrentUICulture, and only on the
        /// calling thread.
        /// </summary>
        public static void ChangeCurrentCulture(this CultureInfo newCulture)
        {
            Thread.CurrentThread.CurrentCulture = GetActualCultureIfSupportedOrDefault(newCulture);
        }

        /// <summary>
        /// Return the given CultureInfo if supported or return the default if not.
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private static CultureInfo GetActualCultureIfSupportedOrDefault(CultureInfo ci)
        {
            if (!IsCultureSupported(ci))
            {
                return new CultureInfo("en"); // English
            }

            return ci;
        }

        /// <summary>
        /// Return if the given Culture Info is supported
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private static bool IsCultureSupported(CultureInfo ci)
        {
            // Matching uses only the two-letter code, so "fr-CA" passes when "fr" is listed and
            // keeps its region.
            var twoLettersCode = ci.TwoLetterISOLanguageName.ToLowerInvariant();
            return GuiLanguage.SupportedLanguages.Contains(twoLettersCode);
        }
    }
}
