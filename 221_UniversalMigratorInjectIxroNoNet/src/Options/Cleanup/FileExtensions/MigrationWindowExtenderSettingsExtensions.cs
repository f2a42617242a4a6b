/*
 * Turns a live cleanup model into its immutable settings record.
 */
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;
namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions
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
			// A null model yields false for both flags, unlike the model's true defaults;
			// otherwise each flag is copied as it stands.
			return new MigrationWindowExtenderSettings
			{
				CleanUp_Extensions_Deduplicate = This?.CleanUp_Extensions_Deduplicate ?? false,
				CleanUp_Extensions_Discover = This?.CleanUp_Extensions_Discover ?? false

			};
		}
	}
}
