/*
 * Attributes of a case task: its text, due and show dates, completion flag and date, and created
 * and modified timestamps.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseTaskJsonAttributes : JsonRecord, ICreated, IModified
{
	public string? Task { get; init; }

	public DateTimeOffset? Task_Due_Date { get; init; }

	public DateTimeOffset? Date_To_Show { get; init; }

	/// <summary>
	/// Not nullable, so it stays false unless a value is set.
	/// </summary>
	public bool Complete { get; init; }

	public DateTimeOffset? CompletedDate { get; init; }

	public DateTimeOffset? Created { get; init; }

	public DateTimeOffset? Modified { get; init; }

	/// <summary>
	/// The debugger display adds the task text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Task);
}
