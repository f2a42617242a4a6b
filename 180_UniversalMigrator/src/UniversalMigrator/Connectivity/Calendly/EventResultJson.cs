using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>EventResultJson</c> record represents the class that stores
///  calendly's event result collection.
/// </summary>
public record EventResultJson :
	ListResponseJson<EventJson>
{
	/// <summary>
	///  Gets the results.
	/// </summary>
	/// <seealso cref="EventResultItemJson"/>
	/// <seealso cref="EventJson"/>
	public ImmutableArray<EventResultItemJson>? Results { get; init; }

	/// <summary>
	///  Converts to immutable array.
	/// </summary>
	/// <returns>
	///  The <see cref="ImmutableArray{T}"/> instance.
	/// </returns>
	public override ImmutableArray<EventJson>? ToImmutableArray() =>
		Results
			.EmptyIfNull()
			.SelectMany(x => x.Events.EmptyIfNull(), (x, y) => y)
			.ToImmutableArray();
}
