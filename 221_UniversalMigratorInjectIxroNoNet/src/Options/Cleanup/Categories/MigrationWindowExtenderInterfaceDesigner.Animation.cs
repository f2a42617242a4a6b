/*
 * Ribbon group for cleanup options: construction loads its XAML, fetches its data model and links
 * it to the main window model, and the category button opens a popup over that model.
 */
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories;

#region Using Directives

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;

#endregion

[ToolboxItem(false)]
[DesignTimeVisible(false)]
public partial class MigrationWindowExtenderInterfaceDesigner : RadRibbonGroup, IDataModelGet<MigrationWindowExtenderModel>
{
    #region Constructors

    public MigrationWindowExtenderInterfaceDesigner(MigrationWindowExtenderArgs Args)
    {
        InitializeComponent();

        // Runs after InitializeComponent, so the model is fetched once the XAML-defined content
        // exists.
        DataModel = IDataModelExtensions.DataModel<MigrationWindowExtenderModel>(this);
        this.Args = Args;

        // Must follow the DataModel assignment, since it writes into that model.
        DataModel.MainWindowModel = Args.Model;
    }

    #endregion
    #region Properties

    public MigrationWindowExtenderModel DataModel { get; }

    public MigrationWindowExtenderArgs Args { get; }

    #endregion

    private void Cleanup_Categories_Configure_Click(object? sender, RoutedEventArgs e)
    {
        // Marking the routed event handled stops it from bubbling on to ancestor elements.
        e.Handled = true;

        // The popup gets this designer's own DataModel instance.
        new MigrationWindowExtenderPopup(DataModel).Show();
    }

    private void Cleanup_Authors_Configure_Click(object? sender, RoutedEventArgs e)
    {
        e.Handled = true;
    }
}
