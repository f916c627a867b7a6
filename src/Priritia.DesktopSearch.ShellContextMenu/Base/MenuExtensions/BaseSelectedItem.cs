/*
 * Immutable pair of a selected shell path and whether it was reported as a file or a directory.
 * The file and folder extension bases filter the selection on this type.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions
{
    using global::System.Runtime.InteropServices;

    [ComVisible(false)]
    public class BaseSelectedItem : IBaseSelectedItem
    {
        public BaseSelectedItem(MenuExtensionType menuExtensionType, string path)
        {
            MenuExtensionType = menuExtensionType;
            Path = path;
        }

        public MenuExtensionType MenuExtensionType { get; }

        public string Path { get; }
    }
}
