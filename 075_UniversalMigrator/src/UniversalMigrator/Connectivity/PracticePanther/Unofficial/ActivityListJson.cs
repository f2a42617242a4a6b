/*
 * Holds one activity row from the unofficial PracticePanther task grid, filled by
 * System.Text.Json, which matches JSON keys through the JsonPropertyName attributes rather than
 * the C# names: for example "RecurrenceObject" fills Recurrence, "TagsArray" fills TagsDelimited
 * and "ActivityType" fills Type. When a key is absent, the string properties stay empty and Tags
 * stays an empty list instead of null. Nullable dates and references stay null, while plain value
 * types such as the flags, CreatedDate, HoursLogged, Status and Priority fall back to their
 * defaults. Most members carry the Optional display flag, but Description, TagsDelimited,
 * IsActivitySelected, Location, Name and Type do not. The record also adds its own fields to the
 * debugger display text built by JsonBase.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// https://app.practicepanther.com/Services/MainGridService.svc/<br />
/// GetActivityList?key=TaskList:TaskGrid&method=GetActivityList<br />
/// &parameters=<a href="data:application/json,%7B%22pageSize%22:-1%7D">data:application/json,%7B%22pageSize%22:-1%7D</a>
/// </summary>
public record ActivityListJson : JsonBase
{
	/// <summary />
	[JsonPropertyName("Date"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public DateTimeOffset? Date { get; init; }
	/// <summary />
	[JsonPropertyName("RecurrenceObject"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public RecurrenceJson? Recurrence { get; init; }
	/// <summary />
	[JsonPropertyName("Description")]
	public string Description { get; init; } = string.Empty;
	/// <summary>
	/// Tags are delimited with :::<br />
	/// </summary>
	[JsonPropertyName("TagsArray")]
	public string TagsDelimited { get; init; } = string.Empty;
	/// <summary>
	/// Is selected in grid view
	/// </summary>
	[JsonPropertyName("IsSelected")]
	public bool IsActivitySelected { get; init; }
	/// <summary />
	[JsonPropertyName("IsPrivateActivity"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public bool IsPrivate { get; init; }
	/// <summary />
	[JsonPropertyName("IsDeleted"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public bool IsDeleted { get; init; }
	/// <summary />
	[JsonPropertyName("AssignedToUsers"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public ImmutableArray<UserReferenceJson>? AssignedToUsers { get; init; }
	/// <summary />
	[JsonPropertyName("AssignedToContacts"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public ImmutableArray<ContactReferenceJson>? AssignedToContacts { get; init; }
	/// <summary />
	[JsonPropertyName("Tags"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public ImmutableList<TagJson> Tags { get; init; } = ImmutableList.Create<TagJson>();
	/// <summary />
	[JsonPropertyName("CreatedBy"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public UserReferenceJson? CreatedBy { get; init; }
	/// <summary />
	[JsonPropertyName("CreatedDate"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public DateTimeOffset CreatedDate { get; init; }
	/// <summary />
	[JsonPropertyName("Account"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public AccountJson? Account { get; init; }
	/// <summary />
	[JsonPropertyName("Project"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public ProjectJson? Project { get; init; }
	/// <summary />
	[JsonPropertyName("LawToolboxCourtRule_Id"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public object? LawToolboxCourtRule_Id { get; init; }
	/// <summary />
	[JsonPropertyName("DueDate"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public DateTimeOffset? DueDate { get; init; }
	/// <summary />
	[JsonPropertyName("StartDateTime"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public DateTimeOffset? StartDateTime { get; init; }
	/// <summary />
	[JsonPropertyName("EndDateTime"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public DateTimeOffset? EndDateTime { get; init; }
	/// <summary />
	[JsonPropertyName("IsAllDayActivity"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public bool IsAllDayActivity { get; init; }
	/// <summary />
	[JsonPropertyName("Location")]
	public string Location { get; init; } = string.Empty;
	/// <summary />
	[JsonPropertyName("Status"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public ActivityStatus Status { get; init; }
	/// <summary />
	[JsonPropertyName("Priority"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public ActivityPriority Priority { get; init; }
	/// <summary />
	[JsonPropertyName("IsOverdue"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public bool IsOverdue { get; init; }
	/// <summary />
	[JsonPropertyName("HoursLogged"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public decimal HoursLogged { get; init; }
	/// <summary />
	[JsonPropertyName("FlatFeesLogged"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public decimal FlatFeesLogged { get; init; }
	/// <summary />
	[JsonPropertyName("IsHoursLoggedManually"),
	JsonDisplay(JsonDisplayFlags.Optional)]
	public bool IsHoursLoggedManually { get; init; }
	/// <summary />
	[JsonPropertyName("Name")]
	public string Name { get; init; } = string.Empty;
	/// <summary />
	[JsonPropertyName("ActivityType")]
	public ActivityType Type { get; init; }

	/// <summary>
	/// Builds the debugger summary by extending whatever the base record adds, so the base fields
	/// come first and this record's details follow in the same builder.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The base call must run first because each Add returns the builder for the next step.
		// Type goes into the type section, then Name and Location go into the data section
		// together, so an activity named "Call" at an empty location adds both strings, including
		// the empty one.
		return
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.Type).Data.Add(
			new[] { this.Name, this.Location }
		);
	}
}
