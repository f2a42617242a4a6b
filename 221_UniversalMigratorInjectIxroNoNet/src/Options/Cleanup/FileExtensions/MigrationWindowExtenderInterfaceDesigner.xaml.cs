/*
 * Code-behind for the Telerik ribbon group showing the cleanup file-extension options, kept out of
 * the toolbox and designer. The constructor loads the XAML, obtains its
 * MigrationWindowExtenderModel through IDataModelExtensions, and keeps the args it was built with.
 */
using PostSharp.Patterns.Model;
using System.ComponentModel;
using System.Windows;

using Telerik.Windows.Controls;

using UniversalMigrator.Common.IxroNo.Wpf;

using UniversalMigrator.Inject.IxroNo.Wpf;

#pragma warning disable CS1591
namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public
	partial
	class
	MigrationWindowExtenderInterfaceDesigner
	:
		RadRibbonGroup
	,
		IDataModelGet
		<
			MigrationWindowExtenderModel
		>
	{
		public
		MigrationWindowExtenderArgs
		Args
		{
			get;
		}

		public
		MigrationWindowExtenderInterfaceDesigner
		(
			MigrationWindowExtenderArgs Args
		)
		{
			InitializeComponent
			(
			);

			// DataModel and Args are get-only, so this constructor is the only place either can be
			// set.
			DataModel = IDataModelExtensions.DataModel<MigrationWindowExtenderModel>(this);
			this.Args = Args;
		}



		public
		MigrationWindowExtenderModel
		DataModel
		{
			get;
		}

	}
}
