/*
 * Immutable snapshot of five post-migration flags: three for file attributes and two for file
 * info. They are fixed at creation, and equality compares all five.
 */
namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration
{
	public
	record
	MigrationWindowExtenderSettings
	{
		// These properties are simply for storage and cloning.
		public
		bool
		PostMigration_SetAttribute_Archived
		{
			get;
			init;
		}

		public
		bool
		PostMigration_SetAttribute_Hidden
		{
			get;
			init;
		}

		public
		bool
		PostMigration_SetAttribute_ReadOnly
		{
			get;
			init;
		}

		public
		bool
		PostMigration_SetFileInfo_Rename
		{
			get;
			init;
		}

		public
		bool
		PostMigration_SetFileInfo_AlternateDataStreams
		{
			get;
			init;
		}
	};
}
