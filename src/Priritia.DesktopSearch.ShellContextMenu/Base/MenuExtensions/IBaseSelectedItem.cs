/*
 * Describes a selected item by its path and its menu extension type.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions
{
    public interface IBaseSelectedItem
    {
        MenuExtensionType MenuExtensionType { get; }

        string Path { get; }
    }
}
