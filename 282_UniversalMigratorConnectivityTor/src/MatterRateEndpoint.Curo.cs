/*
 * Defines the record for a matter rate row read through the Dynamics Web API. It binds the row's
 * own id, the matter lookup with its table annotation, and four decimal rate columns. ToString and
 * PrintMembers write the base record's members first and then these six fields, using the same
 * separator rules as the other Json records.
 */
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record MatterRateJson : AuditBaseJson
{

	[JsonPropertyName("curo_matterrateid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	[JsonPropertyName("_curo_matterid_value")]
	public string? Matter_Id { get; init; }

	[JsonPropertyName("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Matter_Type { get; init; }

	/// <summary>
	/// Each rate has a _base partner, in which Dynamics stores the same money amount converted to
	/// the organization's base currency. Either value stays null when its column is absent.
	/// </summary>
	[JsonPropertyName("curo_actualrate")]
	public decimal? Rate_Actual { get; init; }

	[JsonPropertyName("curo_actualrate_base")]
	public decimal? Rate_Actual_Base { get; init; }

	[JsonPropertyName("curo_defaultrate")]
	public decimal? Rate_Default { get; init; }

	[JsonPropertyName("curo_defaultrate_base")]
	public decimal? Rate_Default_Base { get; init; }

	/// <summary>
	/// Nothing is added to the base debugger display, so a rate shows only what the base record
	/// contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				;

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append($"{nameof(MatterRateJson)} {{ ");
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
        builder.Append($", {nameof(Rate_Actual)} = ");
        builder.Append((object?)Rate_Actual);
        builder.Append($", {nameof(Rate_Actual_Base)} = ");
        builder.Append((object?)Rate_Actual_Base);
        builder.Append($", {nameof(Rate_Default)} = ");
        builder.Append((object?)Rate_Default);
        builder.Append($", {nameof(Rate_Default_Base)} = ");
        builder.Append((object?)Rate_Default_Base);
        return true;
    }

}
