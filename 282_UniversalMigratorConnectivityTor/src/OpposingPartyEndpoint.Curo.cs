/*
 * Defines the record for an opposing party row, with three lookups (matter, party and counsel).
 * Each lookup is held as an id plus the annotated logical name of the table it points to. Id is
 * stored in the base record under curo_opposingpartyid. ToString and PrintMembers write the base
 * record's members before these six fields.
 */
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record OpposingPartyJson : AuditBaseJson
{

	[JsonPropertyName("curo_opposingpartyid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	[JsonPropertyName("_curo_matterid_value")]
	public string? Matter_Id { get; init; }

	[JsonPropertyName("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Matter_Type { get; init; }

	/// <summary>
	/// Party_Type and Counsel_Type tell which table each id must be resolved in, because a lookup's
	/// _value key carries only the id.
	/// </summary>
	[JsonPropertyName("_curo_partyid_value")]
	public string? Party_Id { get; init; }

	[JsonPropertyName("_curo_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Party_Type { get; init; }

	[JsonPropertyName("_curo_counselid_value")]
	public string? Counsel_Id { get; init; }

	[JsonPropertyName("_curo_counselid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Counsel_Type { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				;

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append($"{nameof(OpposingPartyJson)} {{ ");
        if (PrintMembers(builder))
            builder.Append(" ");
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Matter_Id)} = ");
        builder.Append((object?)Matter_Id);
        builder.Append($", {nameof(Matter_Type)} = ");
        builder.Append((object?)Matter_Type);
        builder.Append($", {nameof(Party_Id)} = ");
        builder.Append((object?)Party_Id);
        builder.Append($", {nameof(Party_Type)} = ");
        builder.Append((object?)Party_Type);
        builder.Append($", {nameof(Counsel_Id)} = ");
        builder.Append((object?)Counsel_Id);
        builder.Append($", {nameof(Counsel_Type)} = ");
        builder.Append((object?)Counsel_Type);
        // Returning true makes ToString add the space before '}' and tells any derived
        // PrintMembers to add its ", " separator.
        return true;
    }

}
