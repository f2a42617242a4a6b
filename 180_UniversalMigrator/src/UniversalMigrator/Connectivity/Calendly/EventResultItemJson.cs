using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>EventResultItemJson</c> record represents the class that stores
///  calendly's event collection.
/// </summary>
public record EventResultItemJson :
	JsonBase
{
	/// <summary>
	///  Gets the date of event item.
	/// </summary>
	public string? Date { get; init; }

	/// <summary>
	///  Gets the events.
	/// </summary>
	/// <seealso cref="EventJson"/>
	public ImmutableArray<EventJson>? Events { get; init; }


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
		base .GetDebuggerDisplayBuilder(Builder).Data.Add(Date);
}
