/*
 * Reads three string settings from the JSON keys currq, pvqa and pvqq into init-only properties
 * and formats them record-style. ToString delegates to PrintMembers, which writes any
 * DisplayRecord members first, then CurrQ, PVQA and PVQQ.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public partial record PvqSettingsJson :
	DisplayRecord
{
	[JsonPropertyName("currq")]
	public string CurrQ { get; init; } = null!;

	[JsonPropertyName("pvqa")]
	public string PVQA { get; init; } = null!;

	[JsonPropertyName("pvqq")]
	public string PVQQ { get; init; } = null!;

	public override string ToString()
	{
		StringBuilder T = new();
		_ = T.Append(nameof(PvqSettingsJson));
		_ = T.Append(@" { ");
		if (PrintMembers(T)) _ = T.Append(@" ");
		_ = T.Append('}');
		return T.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		bool output_seperator = base.PrintMembers(builder);
		// If the base wrote nothing, CurrQ comes first with no leading comma; a missing key leaves
		// its property null, which prints as nothing after the equals sign.
		if (output_seperator) _ = builder.Append(@", ");
		_ = builder.Append(nameof(CurrQ));
		_ = builder.Append(@" = ");
		_ = builder.Append(CurrQ);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(PVQA));
		_ = builder.Append(@" = ");
		_ = builder.Append(PVQA);
		_ = builder.Append(@", ");
		_ = builder.Append(nameof(PVQQ));
		_ = builder.Append(@" = ");
		_ = builder.Append(PVQQ);
		return true;
	}
}
