/*
 * Describes a document type in a database, with its extension, two descriptions and flags for
 * auto-detection, indexing and HIPAA. The debugger shows it by its description.
 */
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentTypeJson : JsonRecord<string>
{
	#region Properties

	public string? App_Extension { get; init; }
	public bool Auto_Detect { get; init; }
	public string? Database { get; init; }
	public string? Description { get; init; }
	public string? Dms_Description { get; init; }
	public bool Hipaa { get; init; }
	public bool Indexable { get; init; }

	#endregion

	#region Overrides of JsonRecord<string>

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only Description is added to the base display, so Dms_Description and App_Extension
		// never appear in it.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
	}

	#endregion
}
