/*
 * Base for extensions that act on selected folders. It keeps only the items marked Directory and
 * posts their paths unchanged, without duplicates, to the desktop-search process.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Folders
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Runtime.InteropServices;

    [ComVisible(false)]
    public abstract class BaseFolderMenuExtension : BaseMenuExtension
    {
        protected BaseFolderMenuExtension(IList<IBaseSelectedItem> selectedItemPaths)
        {
            // Filtering happens once here, so later changes to the caller's list are not seen.
            SelectedItemPaths = selectedItemPaths != null
                ? selectedItemPaths.Where(p => p.MenuExtensionType == MenuExtensionType.Directory).ToList()
                : new List<IBaseSelectedItem>();
        }

        public override IList<IBaseSelectedItem> SelectedItemPaths { get; }

        /// <summary>
        /// Distinct compares exact strings. The same folder spelled with different case or with a
        /// trailing separator is posted twice.
        /// </summary>
        internal override IEnumerable<string> TransformSelectedItemPaths =>
            SelectedItemPaths.Select(selectedItemPath => selectedItemPath.Path).Distinct();
    }
}
