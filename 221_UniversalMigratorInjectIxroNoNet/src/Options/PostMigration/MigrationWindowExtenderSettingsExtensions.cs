/*
 * Freezes the post-migration options model into its settings record by copying each of its five
 * flags at the moment of the call.
 */
namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration
{
	public
	static
	class
	MigrationWindowExtenderModelExtensions
	{
		public
		static
		MigrationWindowExtenderSettings
		Freeze(
			this
			MigrationWindowExtenderModel
			This
		)
		{
			// As an extension method, Freeze may receive a null model; each null-conditional read
			// then turns into false, so every flag in the record is false.
			return new MigrationWindowExtenderSettings
			{
				PostMigration_SetAttribute_Archived = This?.PostMigration_SetAttribute_Archived ?? false,
				PostMigration_SetAttribute_Hidden = This?.PostMigration_SetAttribute_Hidden ?? false,
				PostMigration_SetAttribute_ReadOnly = This?.PostMigration_SetAttribute_ReadOnly ?? false,
				PostMigration_SetFileInfo_Rename = This?.PostMigration_SetFileInfo_Rename ?? false,
				PostMigration_SetFileInfo_AlternateDataStreams = This?.PostMigration_SetFileInfo_AlternateDataStreams ?? false

			};
		}
	}
}
