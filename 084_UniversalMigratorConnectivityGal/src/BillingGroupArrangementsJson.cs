/*
 * Maps a JSON object describing a billing group arrangement onto an immutable record whose
 * property names partly differ from the JSON keys, and formats it as text. ToString wraps the
 * output of PrintMembers in the type name and braces. PrintMembers lets DisplayRecord write its
 * own members first, then appends each property here in declaration order.
 * GetDebuggerDisplayBuilder adds the arrangement type and explanation to the builder the base
 * returns.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public record BillingGroupArrangementsJson :
	DisplayRecord
{
	/// <summary>
	/// The JSON key BillingGroupAccountId lands in GLId and arrType lands in ArrangementType; the
	/// null! initializer leaves a string null when its key is absent.
	/// </summary>
	[JsonPropertyName("BillingGroupAccountId")]
	public string GLId { get; init; } = null!;

	[JsonPropertyName("ActivityId")]
	public string ActivityId { get; init; } = null!;

	[JsonPropertyName("arrType")]
	public string ArrangementType { get; init; } = null!;

	[JsonPropertyName("DisplayStatus")]
	public string DisplayStatus { get; init; } = null!;

	[JsonPropertyName("explanation")]
	public string Explanation { get; init; } = null!;

	/// <summary>
	/// Each amount has a paired AtCasefile flag, deserialized as an independent bool that this
	/// record never relates to the amount.
	/// </summary>
	[JsonPropertyName("FlatAmount")]
	public decimal FlatAmount { get; init; }


	[JsonPropertyName("FlatAmountAtCasefile")]
	public bool FlatAmountAtCasefile { get; init; }

	[JsonPropertyName("TargetMax")]
	public decimal TargetMax { get; init; }


	[JsonPropertyName("TargetMaxAtCasefile")]
	public bool TargetMaxAtCasefile { get; init; }

	[JsonPropertyName("TargetMin")]
	public decimal TargetMin { get; init; }


	[JsonPropertyName("TargetMinAtCasefile")]
	public bool TargetMinAtCasefile { get; init; }

	/// <summary>
	/// The base entries are added first, so these two values follow whatever DisplayRecord
	/// contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
	base.GetDebuggerDisplayBuilder(Builder)
.Type.Add(ArrangementType)
.Data.Add(Explanation);
	public override string ToString()
	{
		StringBuilder T = new();
		_ = T.Append(nameof(BillingGroupArrangementsJson));
		_ = T.Append(@" { ");
		// PrintMembers below always returns true, so the text always ends with a space before the
		// brace, e.g. BillingGroupArrangementsJson { GLId = ..., TargetMinAtCasefile = False }.
		if (PrintMembers(T)) _ = T.Append(@" ");
		_ = T.Append('}');
		return T.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma is written only when the base reports that it wrote members, so no leading
		// comma appears when it wrote nothing.
		bool output_seperator = base.PrintMembers(builder);
		if (output_seperator) _ = builder.Append(@", ");
		_ = builder.Append(nameof(GLId));
		_ = builder.Append(@" = ");
		_ = builder.Append(GLId);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(ActivityId));
		_ = builder.Append(@" = ");
		_ = builder.Append(ActivityId);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(ArrangementType));
		_ = builder.Append(@" = ");
		_ = builder.Append(ArrangementType);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(DisplayStatus));
		_ = builder.Append(@" = ");
		_ = builder.Append(DisplayStatus);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(Explanation));
		_ = builder.Append(@" = ");
		_ = builder.Append(Explanation);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(FlatAmount));
		_ = builder.Append(@" = ");
		// Decimals are formatted with the current culture, so a FlatAmount of 1234.5 prints as
		// 1234,5 in a comma-decimal culture; a null string appends nothing.
		_ = builder.Append(FlatAmount);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(FlatAmountAtCasefile));
		_ = builder.Append(@" = ");
		_ = builder.Append(FlatAmountAtCasefile);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(TargetMax));
		_ = builder.Append(@" = ");
		_ = builder.Append(TargetMax);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(TargetMaxAtCasefile));
		_ = builder.Append(@" = ");
		_ = builder.Append(TargetMaxAtCasefile);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(TargetMin));
		_ = builder.Append(@" = ");
		_ = builder.Append(TargetMin);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(TargetMinAtCasefile));
		_ = builder.Append(@" = ");
		_ = builder.Append(TargetMinAtCasefile);
		return true;
	}
}
