namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A category of calendar entries, shown in its colour.
/// </summary>
public record CalendarEntryEventTypeJson : JsonBase<long, CalendarEntryEventTypeJson>
{
	public string? Name { get; init; }

	public CalendarJsonColor Color { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
}
