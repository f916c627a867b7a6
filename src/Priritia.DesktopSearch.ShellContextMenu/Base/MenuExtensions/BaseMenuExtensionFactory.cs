/*
 * Chooses which menu extensions to build for a right-click: a set for file selections, a set for
 * folder selections, or a common set that uses only the root item. Each call creates new extension
 * instances. The file and folder sets pass on the whole selection, and the file and folder
 * extension bases keep only the items of their own type.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions
{
    using global::System.Collections.Generic;
    using global::System.Runtime.InteropServices;

    using Priritia.DesktopSearch.ShellContextMenu.Common.MenuExtensions;
    using Priritia.DesktopSearch.ShellContextMenu.Files.MenuExtensions;
    using Priritia.DesktopSearch.ShellContextMenu.Folders.MenuExtensions;

    [ComVisible(false)]
    internal class BaseMenuExtensionFactory
    {
        /// <summary>
        /// Builds the common set and ignores any selection.
        /// </summary>
        internal IList<IBaseMenuExtension> GetCommonExtensionMenus(IBaseSelectedItem rootPath)
        {
            return CreateCommonExtensionMenus(rootPath);
        }

        internal IList<IBaseMenuExtension> GetExtensionMenus(IBaseSelectedItem rootPath,
            IList<IBaseSelectedItem> selectedItemPaths,
            MenuExtensionType menuExtensionType)
        {
            // Only File and Directory have their own sets.
            switch (menuExtensionType)
            {
                case MenuExtensionType.File:

                    return CreateFileExtensionMenus(rootPath, selectedItemPaths);

                case MenuExtensionType.Directory:

                    return CreateDirectoryExtensionMenus(rootPath, selectedItemPaths);
            }

            // Any other MenuExtensionType value falls through to the common set, and the selected
            // items are then dropped.
            return CreateCommonExtensionMenus(rootPath);
        }

        private IList<IBaseMenuExtension> CreateFileExtensionMenus(IBaseSelectedItem rootItem,
            IList<IBaseSelectedItem> selectedItemPaths)
        {
            // Files get search, OCR export, adding and removing file extensions, and parent-folder
            // actions. The parent-folder entries take only the root item, not the selection.
            return new List<IBaseMenuExtension>
            {
                new SearchInFolderMenuExtension(rootItem, selectedItemPaths),
                new ExportOcrFileExtensionMenuExtension(selectedItemPaths),
                new AddFileExtensionMenuExtension(selectedItemPaths),
                new RemoveFileExtensionMenuExtension(selectedItemPaths),
                new AddParentFolderMenuExtension(rootItem),
                new PrioritizeFolderIndexingMenuExtension(rootItem, selectedItemPaths),
                new RemoveParentFolderMenuExtension(rootItem)
            };
        }

        private IList<IBaseMenuExtension> CreateDirectoryExtensionMenus(IBaseSelectedItem rootItem,
            IList<IBaseSelectedItem> selectedItemPaths)
        {
            // Folders get no parent-folder entries. Add and remove act on the selected directories
            // themselves.
            return new List<IBaseMenuExtension>
            {
                new SearchInFolderMenuExtension(rootItem, selectedItemPaths),
                new AddFolderMenuExtension(selectedItemPaths),
                new PrioritizeFolderIndexingMenuExtension(rootItem, selectedItemPaths),
                new RemoveFolderMenuExtension(selectedItemPaths)
            };
        }

        /// <summary>
        /// Every extension here is built from the root item alone, using the constructors that take
        /// no selection.
        /// </summary>
        private IList<IBaseMenuExtension> CreateCommonExtensionMenus(IBaseSelectedItem rootItem)
        {
            return new List<IBaseMenuExtension>
            {
                new SearchInFolderMenuExtension(rootItem),
                new AddParentFolderMenuExtension(rootItem),
                new PrioritizeFolderIndexingMenuExtension(rootItem),
                new RemoveParentFolderMenuExtension(rootItem)
            };
        }
    }
}
