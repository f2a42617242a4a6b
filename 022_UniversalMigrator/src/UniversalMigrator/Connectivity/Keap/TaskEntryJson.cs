/*
 * Task record plus extension helpers that test a task's Type string. Due_Date and Completion_Date
 * go through a nullable parsing converter. They and User_Id use set rather than init, so they stay
 * writable after construction.
 */
namespace UniversalMigrator.Connectivity.Keap;

using System.Collections.Immutable;
#pragma warning disable CA1708
using System.Text.Json.Serialization;
#pragma warning restore CA1708
using System.Data;
using System.Text.Json;

public record TaskEntryJson : JsonBase
{
	public ImmutableArray<CustomFieldValueJson>? Custom_Fields { get; init; }
	public long? User_Id { get; set; }
	public string Title { get; init; }
	public string Description { get; init; }
	public string Type { get; init; }
	public long Priority { get; init; }
	public bool Completed { get; init; }
	public IdReference<ContactJson>? Contact { get; init; }
	public string? Url { get; init; }
	[JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public DateTimeOffset? Due_Date { get; set; }
	[JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public DateTimeOffset? Completion_Date { get; set; }

	/// <summary>
	/// Debugger display shows Type, Title and the Completed flag.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Title).Status.IsComplete(Completed);
}

public static class TaskEntryJsonTypes
{
	public static string Appointment { get; } = nameof(Appointment);

	public static bool IsAppointment(this TaskEntryJson This) => This.Is(Appointment);

	/// <summary>
	/// A null task yields false through the null-conditional and ??. IsAppointment passes the text
	/// "Appointment", which comes from nameof.
	/// </summary>
	public static bool Is(this TaskEntryJson This, string Value) => This?.Type.AsText().Equals(Value) ?? false;
}
