// Not in the repository: the load-project group of the IxroNo import into Clio, written after the
// NetDocuments import's (221) on the Clio load helpers (057).
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf.LoadProject;

/// <summary>
/// Registers the load project ribbon group for Clio at the LoadProject location.
/// </summary>
public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
{
	public static readonly MigrationWindowExtenderLocation ExtenderLocation = MigrationWindowExtenderLocation.LoadProject;

	public static MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args) => new(args);

	public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor) { }
}
