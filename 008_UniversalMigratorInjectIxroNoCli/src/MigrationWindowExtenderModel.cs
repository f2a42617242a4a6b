// Not in the repository: the e-mail options tab's model, written from what ToSettings reads, like the
// NetDocuments import's option models (221).
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf.EmailOptions;

/// <summary>
/// The e-mail import choices of the tab; PostSharp weaves change notification into the
/// auto-properties so the user interface sees edits.
/// </summary>
[NotifyPropertyChanged]
public class MigrationWindowExtenderModel
{
	public bool Import_Communication_Format_Eml { get; set; }

	public bool Import_Communication_Format_Msg { get; set; }

	public bool Import_Communication_Contacts_Create { get; set; }
}
