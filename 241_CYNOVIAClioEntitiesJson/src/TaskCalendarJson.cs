namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The calendar in which tasks are shown, with its colours and visibility.
/// </summary>
public record TaskCalendarJson : JsonBase<long, TaskCalendarJson>
{
	public string? Name { get; init; }

	public bool Visible { get; init; }

	public CalendarJsonColor Color { get; init; }

	public CalendarLightColor Light_Color { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Status.AddFlag(!Visible, "Hidden");
}
