/*
 * Bundles what a contributor step receives: the migration host, wizard event args, a logger and
 * options, plus a Next delegate that takes a record of this same type and returns a Task.
 */
using System.Data.Common;
using Framework;
using Telerik.Windows.Controls.Navigation;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Wpf;

public record MigrationEngineHostContributorArgs : DisplayRecord
{
	/// <summary>
	/// The migration engine host.
	/// </summary>
	public required MigrationEngineHostBase Host { get; init; }
	public required UniversalWizard2EventArgs Args { get; init; }
	public required ILogger Logger { get; init; }
	public required MigrationEngineOptionsBase Options { get; init; }
	public required Func<MigrationEngineHostContributorArgs, Task> Next { get; init; }
}
