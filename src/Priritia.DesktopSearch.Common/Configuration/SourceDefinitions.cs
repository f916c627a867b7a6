using System;
using System.Collections.Generic;

namespace Priritia.DesktopSearch.Common.Configuration
{
    public static class SourceDefinitions
    {
        /// <summary>
        /// File extensions of the picture formats, with their leading dot.
        /// </summary>
        public static readonly Lazy<IList<string>> PicturesFormatExtensions =
            new Lazy<IList<string>>(() => new[] { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" });
    }
}
