/*
 * Immutable snapshot of the two cleanup flags. Its properties can only be set at creation or
 * through a with expression, and equality compares values.
 */
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions
{
	public
	record
	MigrationWindowExtenderSettings
	{
		// These properties are simply for storage and cloning.
		public
		bool
		CleanUp_Extensions_Deduplicate
		{
			get;
			init;
		}

		public
		bool
		CleanUp_Extensions_Discover
		{
			get;
			init;
		}
	};
}
