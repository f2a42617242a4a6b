/*
 * Registers the instructions panel of the migration window. The generic base receives a fixed
 * location and a factory that builds the designer control from the extender arguments.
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

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Instructions
{
    public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
    {
        /// <summary>
        /// Fixed location that the base constructor receives, placing this extender in the
        /// instructions area rather than the load-project area.
        /// </summary>
        private const MigrationWindowExtenderLocation ExtenderLocation = MigrationWindowExtenderLocation.Instructions;

        /// <summary>
        /// Hides the base member of the same name. The constructor passes this method as a
        /// delegate, so each call builds a new designer around the given args.
        /// </summary>
        public static new MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args) => new MigrationWindowExtenderInterfaceDesigner(args);

        public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor) { }
    }
}
