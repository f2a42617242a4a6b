// Not in the repository: the load-project group of the IxroNo export from Clio, written after the
// IxroNo import's (221).
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Extract.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Clio.Wpf.LoadProject;

/// <summary>
/// Registers the load project ribbon group for Clio at the LoadProject location.
/// </summary>
public class MigrationWindowExtender : MigrationWindowExtender<MigrationWindowExtenderInterfaceDesigner>
{
	public static readonly MigrationWindowExtenderLocation ExtenderLocation = MigrationWindowExtenderLocation.LoadProject;

	public static MigrationWindowExtenderInterfaceDesigner ExtenderConstructor(MigrationWindowExtenderArgs args) => new(args);

	public MigrationWindowExtender() : base(ExtenderLocation, ExtenderConstructor) { }
}
