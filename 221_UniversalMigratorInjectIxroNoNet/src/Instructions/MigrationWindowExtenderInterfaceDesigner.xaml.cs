/*
 * Code-behind for the instructions panel, which only loads its markup and keeps the extender
 * arguments it was built with.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf.LoadProject;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Instructions
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class MigrationWindowExtenderInterfaceDesigner
    {
        public MigrationWindowExtenderArgs Args { get; }

        public MigrationWindowExtenderInterfaceDesigner(MigrationWindowExtenderArgs Args) : base()
        {
            // Runs before Args is assigned, so anything triggered while the markup loads still
            // sees Args as null.
            this.InitializeComponent();

            this.Args = Args;
        }
    }
}
