namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>RoutingFormInstanceJson</c> record represents the class that stores
///  calendly's routing form instance.
/// </summary>
public record RoutingFormInstanceJson :
	System.Text.Json.JsonRecord<long>
{
	/// <summary>
	///  Gets the routing form id.
	/// </summary>
	public long RoutingFormId { get; init; }

	/// <summary>
	///  Gets the booking URL.
	/// </summary>
	public string? Booking_Url { get; init; }

	/// <summary>
	///  Gets the event.
	/// </summary>
	/// <seealso cref="RoutingFormInstanceJsonEvent"/>
	public RoutingFormInstanceJsonEvent? Event { get; init; }
}
