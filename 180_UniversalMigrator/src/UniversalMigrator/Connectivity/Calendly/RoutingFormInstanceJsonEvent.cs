namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>RoutingFormInstanceJsonEvent</c> record represents the class that stores
///  calendly's routing form instance event.
/// </summary>
public record RoutingFormInstanceJsonEvent :
	System.Text.Json.JsonRecord
{
	/// <summary>
	///  Gets the name of event.
	/// </summary>
	public string? Name { get; init; }

	/// <summary>
	///  Gets the UUID.
	/// </summary>
	public string? Uuid { get; init; }

	/// <summary>
	///  Gets the start time.
	/// </summary>
	public System.DateTimeOffset Start_Time { get; init; }

	/// <summary>
	///  Gets the end time.
	/// </summary>
	public System.DateTimeOffset End_Time { get; init; }


	/// <summary>
	///  Gets debugger display handler.
	/// </summary>
	/// <param name="Builder">
	///  The display builder.
	/// </param>
	/// <returns>
	///  The <see cref="System.DisplayBuilder"/> instance updated with current object.
	/// </returns>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base .GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
