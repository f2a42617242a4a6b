/*
 * Holds the permission flags read from a Calendly policy object, with one bool per JSON key.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventJsonPolicy : JsonBase
{
	/// <summary>
	/// A key absent from the JSON leaves its flag false, the bool default, so absent and false look
	/// alike.
	/// </summary>
	[JsonPropertyName("edit")]
	public bool Edit { get; init; }

	[JsonPropertyName("cancel")]
	public bool Cancel { get; init; }

	[JsonPropertyName("reschedule")]
	public bool Reschedule { get; init; }

	[JsonPropertyName("update")]
	public bool Update { get; init; }

	[JsonPropertyName("no_show")]
	public bool No_Show { get; init; }

	[JsonPropertyName("export_invitees")]
	public bool Export_Invitees { get; init; }

	[JsonPropertyName("view_only")]
	public bool View_Only { get; init; }

	[JsonPropertyName("add_cal_bot")]
	public bool Add_Cal_Bot { get; init; }
}
