/*
 * Base for extensions that act on selected files. It keeps only the items typed File, and the
 * values it posts to the desktop-search process are their distinct extensions, not their paths.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions.Files
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Runtime.InteropServices;

    using Priritia.DesktopSearch.ShellContextMenu.System.IO;

    [ComVisible(false)]
    public abstract class BaseFileMenuExtension : BaseMenuExtension
    {
        protected BaseFileMenuExtension(IList<IBaseSelectedItem> selectedItemPaths)
        {
            // A null list becomes an empty one, so a later post sends an empty argument.
            SelectedItemPaths = selectedItemPaths != null
                ? selectedItemPaths.Where(p => p.MenuExtensionType == MenuExtensionType.File).ToList()
                : new List<IBaseSelectedItem>();
        }

        public override IList<IBaseSelectedItem> SelectedItemPaths { get; }

        /// <summary>
        /// Two files with the same extension give one value, so the post is made once per
        /// extension, not once per file.
        /// </summary>
        internal override IEnumerable<string> TransformSelectedItemPaths =>
            SelectedItemPaths.Select(selectedItemPath => selectedItemPath.Path.SafeGetExtension()).Distinct();
    }
}
