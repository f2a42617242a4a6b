/*
 * Maps a bank account row's JSON onto a typed record for System.Text.Json, renaming each property
 * to its source column key. The numeric category and type codes each come paired with an OData
 * formatted-value annotation that carries the display label.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record BankAccountJson : AuditBaseJson
{
	/// <summary>
	/// Overrides the base Id only to bind it to this table's key column, while storage stays in the
	/// base record.
	/// </summary>
	[JsonPropertyName("curo_fundaccountid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	[JsonPropertyName("curo_name")]
	public string? Subject { get; init; }

	[JsonPropertyName("curo_description")]
	public string? Description { get; init; }

	[JsonPropertyName("curo_accountnumber")]
	public string? AccountNumber { get; init; }

	[JsonPropertyName("curo_routingnumber")]
	public string? RoutingNumber { get; init; }

	[JsonPropertyName("curo_fundaccountcategory")]
	public long? BankAccountCategory_Id { get; init; }

	[JsonPropertyName("curo_fundaccountcategory@OData.Community.Display.V1.FormattedValue")]
	public string? BankAccountCategory_Text { get; init; }

	[JsonPropertyName("curo_fundaccounttype")]
	public long? BankAccountType_Id { get; init; }

	[JsonPropertyName("curo_fundaccounttype@OData.Community.Display.V1.FormattedValue")]
	public string? BankAccountType_Text { get; init; }


	/// <summary>
	/// Adds no fields of its own, so the debugger shows only what the base builder includes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
