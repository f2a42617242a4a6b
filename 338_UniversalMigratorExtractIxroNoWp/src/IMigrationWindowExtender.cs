/*
 * Describes a control added to the migration window: where it is placed and a factory that builds
 * it.
 */
using System;
using System.Windows.Controls;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Wpf
{
    public interface IMigrationWindowExtender
    {
        MigrationWindowExtenderLocation Location { get; }
        Func<MigrationWindowExtenderArgs, Control> Constructor { get; }
    }
}
