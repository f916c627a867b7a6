/*
 * Distinguishes File from Directory, with None as the first and default value.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions
{
    public enum MenuExtensionType
    {
        None,
        File,
        Directory
    }
}
