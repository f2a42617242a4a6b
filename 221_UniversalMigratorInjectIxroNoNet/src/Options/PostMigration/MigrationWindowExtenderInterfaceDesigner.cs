// Not in the repository: the post-migration ribbon group, written from its caller (the copy action
// finds it among the window's tab items and freezes its DataModel) after the cleanup groups of
// this part.
using System.ComponentModel;
using System.Windows;
using Telerik.Windows.Controls;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration
{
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
	/// Places the post-migration group on the project tab beside the cleanup groups.
	/// </summary>
	public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
	{
		public static readonly MigrationWindowExtenderLocation ExtenderLocation = MigrationWindowExtenderLocation.Project;

		public static MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args) => new(args);

		public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor)
		{
		}
	}
}
