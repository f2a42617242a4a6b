/*
 * Names two document deployment choices, file copy or symbolic link; FileCopy is the default zero
 * value.
 */
namespace UniversalMigrator.Inject.Folder.Wpf
{
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls.DragDrop;

    public enum DocumentDeployMethod
    {
        FileCopy,
        SymLink
    }
}
