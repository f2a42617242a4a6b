/*
 * Builds a task request body by chaining each field onto the base command content under its
 * snake_case key. Priority goes through a string-interpolation formatter, so a named enum value is
 * sent as its name.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record TaskEntryCommand : Command
{
	public Optional<string> Name { get; init; } = new();
	public Optional<string> Description { get; init; } = new();
	public Optional<TaskEntryPriority> Priority { get; init; } = new();
	public Optional<DateTimeOffset> Due_Date { get; init; } = new();
	public Optional<bool> Completed { get; init; } = new();
	/// <summary>
	/// Unlike the Optional fields, Case and Staff have no initializer, so they stay null unless a
	/// caller sets them.
	/// </summary>
	public IdCommand Case { get; init; }
	public ImmutableList<IdCommand> Staff { get; init; }

	protected override System.Dynamic.ExpandoObject GetNextContent()
		=> (base.GetNextContent()).McAdd(Name, "name").McAdd(Description, "description").McAdd<TaskEntryPriority>(Priority, arg => $"{arg}", "priority").McAdd(Due_Date, "due_date").McAdd(Completed, "completed").McAdd(Case, "case").McAdd(Staff, "staff");
}
