/*
 * Builds the dynamic content for a calendar entry by adding its fields, in declaration order, onto
 * the content from the base command.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record CalendarEntryCommand : Command
{
	public Optional<string> Name { get; init; }

	public Optional<string> Description { get; init; }

	/// <summary>
	/// Each time is an Optional of a nullable DateTimeOffset, so null is itself a value the
	/// Optional can hold.
	/// </summary>
	public Optional<DateTimeOffset?> Start { get; init; }

	public Optional<DateTimeOffset?> End { get; init; }

	public Optional<bool> All_Day { get; init; }

	public Optional<bool> Private { get; init; }

	public IdCommand Case { get; init; }

	/// <summary>
	/// A list with one id command per staff member, while Case and Location each hold a single id
	/// command.
	/// </summary>
	public ImmutableList<IdCommand> Staff { get; init; }

	public IdCommand Location { get; init; }

	/// <inheritdoc />
	protected override ExpandoObject GetNextContent()
	{
		return base.GetNextContent()
			.McAdd(Name, key: nameof(Name))
			.McAdd(Description, key: nameof(Description))
			.McAdd(Start, key: nameof(Start))
			.McAdd(End, key: nameof(End))
			.McAdd(All_Day, key: nameof(All_Day))
			.McAdd(Private, key: nameof(Private))
			.McAdd(Case, key: nameof(Case))
			.McAdd(Staff, key: nameof(Staff))
			.McAdd(Location, key: nameof(Location));
	}
}
