using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>This table contains a list of codes and decisions that can be added to dynamic lists to be used in reminders and personal dockets. It also contains codes to define predefined billing adjustments.</summary>
internal record StandardOptionDefinition : LegacyRecord<(string Type, string CodeAndSection, string Reference)>
{
	/// <summary>Parent Custom Field Type</summary>
	public required CustomFieldParentType ParentType { get; init; }

	/// <summary>Resource Code</summary>
	public required string Field_Id { get; init; }

	/// <summary>Identifies the reference associated with the option</summary>
	public required string ReferenceCode { get; init; }

	/// <summary>BillingResponsibility only, this is the subject attribute</summary>
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		           .Data.Add(ParentType)
		           ;
	}

	/// <summary>
	/// Code_and_Section and Reference are read twice, once for the composite key and once for the
	/// properties, so the key and the fields always come from the same column values.
	/// </summary>
	private static StandardOptionDefinition Parser(DataReaderParserContext Context)
	{
		// A null from any Required column becomes an empty string, so the key tuple and the
		// properties never hold null.
		StandardOptionDefinition Result = new()
		{
			Id =
			(
				Context.TryParseString("Type", Required: true) ?? "",
				Context.TryParseString("Code_and_Section", Required: true) ?? "",
				Context.TryParseString("Reference", Required: true) ?? ""
			),
			ParentType = Context.GetCustomFieldParentType("Type"),
			Field_Id = Context.TryParseString("Code_and_Section", Required: true) ?? "",
			ReferenceCode = Context.TryParseString("Reference", Required: true) ?? "",
			Subject = Context.TryParseString("Subject", Required: true) ?? "",
		};
		return Result;
	}

	/// <summary>
	/// Closing brackets in the schema name are doubled so the bracket-quoted identifier stays
	/// intact. For example, "a]b" becomes [a]]b].
	/// </summary>
	public static IAsyncEnumerable<StandardOptionDefinition> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		string Schema, CancellationToken Token = default)
		=> LegacyParser.ListAsync<StandardOptionDefinition>(ConnectionString, ConnectionType, Parser,
			$"""
			SELECT 
			    [Type]
			    , [Code_and_Section]
			    , [Reference]
			    , [Subject]
			FROM [{Schema.Replace("]", "]]")}].[Standard_Option_Def]
			""",
			Token: Token);
}
