namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A calendar: a user's own calendar or a shared one.
/// </summary>
public record CalendarJson : JsonBase<long, CalendarJson>
{
	public string? Name { get; init; }

	public CalendarType Type { get; init; }

	/// <summary>The user who owns the calendar.</summary>
	public IdReferenceJson<long, UserJson>? Creator { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Name);
}
