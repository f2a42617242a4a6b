/*
 * Registers the load-project panel at the LoadProject location. The generic base receives the
 * location and a factory that builds the designer control for the extender arguments.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Data.Components;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo.Data.Models;
using UniversalMigrator.Inject.IxroNo.Win;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf.LoadProject;
using UniversalMigrator.Wpf;

using GetConnectionWindowSettings = UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject.GetConnectionWindowSettings;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.LoadProject
{
    public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
    {
        /// <summary>
        /// Unlike the instructions extender's const, this is a static readonly field. The new
        /// modifier hides a base member of the same name.
        /// </summary>
        public static new readonly MigrationWindowExtenderLocation ExtenderLocation = MigrationWindowExtenderLocation.LoadProject;

        /// <summary>
        /// The constructor passes this factory to the base, so each call wraps the given args in a
        /// new designer.
        /// </summary>
        public static new MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args) => new MigrationWindowExtenderInterfaceDesigner(args);

        public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor) { }
    }
}
