/*
 * Declares whether a menu extension can show its menu, and builds that menu's Windows Forms items.
 */
namespace Priritia.DesktopSearch.ShellContextMenu.Base.MenuExtensions
{
    using global::System.Windows.Forms;

    public interface IBaseMenuExtension
    {
        bool CanShowMenu();

        ToolStripItem[] CreateMenu();
    }
}
