// Not in the repository: the output-format switches that the conversion agent takes, written from
// its callers like the other include switches.
using UniversalMigrator.Agents;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile;

/// <summary>
/// Writes each communication as an .eml file.
/// </summary>
public record Include_OutputFormat_Eml : IncludeEngineOption;

/// <summary>
/// Writes each communication as an Outlook .msg file.
/// </summary>
public record Include_OutputFormat_Msg : IncludeEngineOption;
