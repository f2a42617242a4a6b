/*
 * Carries one task as read from JSON: mostly optional ids and text, plus two flags, three dates
 * and three string lists. Every property is init-only, so values are fixed once the record is
 * built.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

#nullable enable

namespace UniversalMigrator.Connectivity.Pelvato;

public record TaskEntryJson : JsonRecord<string>
{
	public string? AccountId { get; init; }
	public string? AssigneeId { get; init; }
	/// <summary>
	/// Not nullable, so when the member is absent the flag stays false.
	/// </summary>
	public bool IsCompleted { get; init; }
	public bool IsRemoved { get; init; }
	public string? ParentTaskId { get; init; }
	public string? CreatorId { get; init; }
	public string? LastUpdatedById { get; init; }
	public string? CompleterId { get; init; }
	public string? TaskDefinitionId { get; init; }
	public string? Subject { get; init; }
	public string? Note { get; init; }
	public string? AssigneeType { get; init; }
	public string? Priority { get; init; }
	public string? ReminderTime { get; init; }
	public string? MatterId { get; init; }
	/// <summary>
	/// The nullable ImmutableArray lets an absent list (null) be told apart from an empty one.
	/// </summary>
	public ImmutableArray<String>? Categories { get; init; }
	public DateTime? DueDate { get; init; }
	public string? LastAssignedById { get; init; }
	public ImmutableArray<String>? AssigneeIds { get; init; }
	public ImmutableArray<String>? subTaskIds { get; init; }
	public DateTime? CompletionDate { get; init; }
	public DateTime? CreationTimeStamp { get; init; }
	public string? __TypeName { get; init; }
}
