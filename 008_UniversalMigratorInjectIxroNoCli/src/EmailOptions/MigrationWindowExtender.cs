// Not in the repository: the e-mail options group of the IxroNo import into Clio and its extender,
// written after the NetDocuments import's option groups (221) on this part's model.
using System.ComponentModel;
using System.Windows;
using Telerik.Windows.Controls;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf.EmailOptions;

[ToolboxItem(false)]
[DesignTimeVisible(false)]
public class MigrationWindowExtenderInterfaceDesigner : RadRibbonGroup, IDataModelGet<MigrationWindowExtenderModel>
{
	public MigrationWindowExtenderInterfaceDesigner(MigrationWindowExtenderArgs Args)
	{
		DataModel = IDataModelExtensions.DataModel<MigrationWindowExtenderModel>(this);
		this.Args = Args;
	}

	public MigrationWindowExtenderArgs Args { get; }

	public MigrationWindowExtenderModel DataModel { get; }
}

/// <summary>
/// Places the e-mail options group on the project tab.
/// </summary>
public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
{
	public static readonly MigrationWindowExtenderLocation ExtenderLocation = MigrationWindowExtenderLocation.Project;

	public static MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args) => new(args);

	public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor)
	{
	}
}
