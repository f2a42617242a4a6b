/*
 * One field of a dialog, with its database field name and hierarchy flag; the debugger display
 * adds the database field name.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public record DialogJsonField : JsonRecord
{
	public string? DbFieldName
	{
		get;
		init;
	}

	public bool IsHierarchy
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(DbFieldName);
}
