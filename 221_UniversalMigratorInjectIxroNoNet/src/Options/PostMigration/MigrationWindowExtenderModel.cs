// Not in the repository: the post-migration panel's view model, written from its callers (the
// settings record and its Freeze copy these five flags one by one).
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.PostMigration
{
	/// <summary>
	/// What is done to each source file once it is uploaded. Every action changes the source, so
	/// all start off.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationWindowExtenderModel
	{
		public bool PostMigration_SetAttribute_Archived { get; set; }

		public bool PostMigration_SetAttribute_Hidden { get; set; }

		public bool PostMigration_SetAttribute_ReadOnly { get; set; }

		public bool PostMigration_SetFileInfo_Rename { get; set; }

		public bool PostMigration_SetFileInfo_AlternateDataStreams { get; set; }
	}
}
