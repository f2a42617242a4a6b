using PostSharp.Patterns.Model;
using UniversalMigrator.Transform.Email;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf;

/// <summary>
/// The choices of the transform's tab: which stored files are read as messages, and whether their
/// attachments come along; the run is the e-mail transform's conversion of document files.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : InjectorDataModel
{
	protected override string AppName => "Document Files to Communications";

	public bool Format_Eml { get; set; } = true;

	public bool Format_Msg { get; set; } = true;

	public bool Format_Other { get; set; }

	public bool Include_Attachments { get; set; } = true;

	/// <summary>
	/// Builds a new options object on each call, so later edits to the model do not change options
	/// already handed to the engine.
	/// </summary>
	public MigrationEngineOptions ToOptions() => new()
	{
		License_Engine = License_Engine,
		Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
		Project_Create = IProject_Create(),
		Project_Database = IProject_Database(),
		DocumentFiles_ConvertTo_Communications = true,
		DocumentFiles_ConvertTo_Communications_Format_Eml = Format_Eml,
		DocumentFiles_ConvertTo_Communications_Format_Msg = Format_Msg,
		DocumentFiles_ConvertTo_Communications_Format_Other = Format_Other,
		DocumentFiles_ConvertTo_Communications_Include_Attachments = Include_Attachments,
	};
}
