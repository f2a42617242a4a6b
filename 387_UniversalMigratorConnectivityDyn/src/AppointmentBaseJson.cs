namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// An appointment: an activity with a place, or the address of its online meeting.
/// </summary>
public record AppointmentBaseJson : ActivityPointerJson
{
	public string? Location { get; init; }

	[JsonPropertyName("onlinemeetingjoinurl")]
	public string? Location_Url { get; init; }
}
