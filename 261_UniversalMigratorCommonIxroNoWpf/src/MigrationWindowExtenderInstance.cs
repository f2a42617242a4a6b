/*
 * Pairs a WPF control with the migration window location it extends, passing both to the generic
 * extender instance base.
 */
using System.Text.Json.Serialization;
using System.Windows.Controls;

namespace UniversalMigrator.Common.IxroNo.Wpf
{
	public record MigrationWindowExtenderInstance
		: InterfaceExtenderInstance<MigrationWindowExtenderLocation>
	{
		public MigrationWindowExtenderInstance(MigrationWindowExtenderLocation Location, Control Instance) : base(Location, Instance) { }
	}
}
