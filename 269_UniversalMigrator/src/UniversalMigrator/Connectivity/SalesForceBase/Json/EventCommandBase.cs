/*
 * Holds a calendar-style event command as an init-only record built on CommandBase. It carries
 * activity, start and end times, all-day and private flags, subject, description, location, a
 * WhatId and an OwnerId. Values are fixed once the object initializer finishes, so changes go
 * through a copy. Equality, hashing, text output and copying each call the CommandBase version
 * first and then handle these ten fields in the same order, so any new field must be added to all
 * four to keep them consistent.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>Define record type for use by Universal Migrator.</summary>
public record EventCommandBase : CommandBase
{
	private DateTimeOffset? activityDateTime;

	private DateTimeOffset? startDateTime;

	private DateTimeOffset? endDateTime;

	private bool isAllDayEvent;

	private bool isPrivate;

	private string? subject;

	private string? description;

	private string? location;

	private string? whatId;

	private string? ownerId;

	/// <summary>
	/// Reports this exact type, so record equality treats an instance of a derived record as a
	/// different kind of value even when the shared fields match.
	/// </summary>
	protected override Type EqualityContract => typeof(EventCommandBase);

	public DateTimeOffset? ActivityDateTime
	{
		get
		{
			return activityDateTime;
		}
		init
		{
			activityDateTime = value;
		}
	}

	public DateTimeOffset? StartDateTime
	{
		get
		{
			return startDateTime;
		}
		init
		{
			startDateTime = value;
		}
	}

	public DateTimeOffset? EndDateTime
	{
		get
		{
			return endDateTime;
		}
		init
		{
			endDateTime = value;
		}
	}

	public bool IsAllDayEvent
	{
		get
		{
			return isAllDayEvent;
		}
		init
		{
			isAllDayEvent = value;
		}
	}

	public bool IsPrivate
	{
		get
		{
			return isPrivate;
		}
		init
		{
			isPrivate = value;
		}
	}

	public string? Subject
	{
		get
		{
			return subject;
		}
		init
		{
			subject = value;
		}
	}

	public string? Description
	{
		get
		{
			return description;
		}
		init
		{
			description = value;
		}
	}

	public string? Location
	{
		get
		{
			return location;
		}
		init
		{
			location = value;
		}
	}

	public string? WhatId
	{
		get
		{
			return whatId;
		}
		init
		{
			whatId = value;
		}
	}

	public string? OwnerId
	{
		get
		{
			return ownerId;
		}
		init
		{
			ownerId = value;
		}
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		// The type name is a literal, so output reads EventCommandBase unless a derived type
		// supplies its own ToString, for example EventCommandBase { <base members>,
		// ActivityDateTime = ..., OwnerId = x }.
		builder.Append("EventCommandBase");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>Fill String Builder with data elements.</summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base returns whether it wrote anything, and a comma is needed before this type's
		// first member only when it did.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("ActivityDateTime = ");
		// A null DateTimeOffset? prints as an empty string and a null string appends nothing, so a
		// missing value leaves only the label, as in "ActivityDateTime = ".
		builder.Append(ActivityDateTime.ToString());
		builder.Append(", StartDateTime = ");
		builder.Append(StartDateTime.ToString());
		builder.Append(", EndDateTime = ");
		builder.Append(EndDateTime.ToString());
		builder.Append(", IsAllDayEvent = ");
		builder.Append(IsAllDayEvent.ToString());
		builder.Append(", IsPrivate = ");
		builder.Append(IsPrivate.ToString());
		builder.Append(", Subject = ");
		builder.Append(Subject);
		builder.Append(", Description = ");
		builder.Append(Description);
		builder.Append(", Location = ");
		builder.Append(Location);
		builder.Append(", WhatId = ");
		builder.Append(WhatId);
		builder.Append(", OwnerId = ");
		builder.Append(OwnerId);
		// Always true because the labels were written; ToString relies on this to add the space
		// before the closing brace.
		return true;
	}

	public override int GetHashCode()
	{
		// Starts from the base hash, then for each field in declaration order multiplies the
		// running value by -1521134295 and adds that field's hash. Null fields go through the
		// default comparer, so two equal records yield the same sequence of field hashes and the
		// same result.
		return (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(activityDateTime)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(startDateTime)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(endDateTime)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isAllDayEvent)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(isPrivate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(subject)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(location)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(whatId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ownerId);
	}

	public virtual bool Equals(EventCommandBase? other)
	{
		if ((object?)this == other)
		{
			return true;
		}
		// Inherited state is compared first, and the chain stops at the first differing field,
		// with ownerId compared last below.
		if (base.Equals(other) && EqualityComparer<DateTimeOffset?>.Default.Equals(activityDateTime, other.activityDateTime) && EqualityComparer<DateTimeOffset?>.Default.Equals(startDateTime, other.startDateTime) && EqualityComparer<DateTimeOffset?>.Default.Equals(endDateTime, other.endDateTime) && EqualityComparer<bool>.Default.Equals(isAllDayEvent, other.isAllDayEvent) && EqualityComparer<bool>.Default.Equals(isPrivate, other.isPrivate) && EqualityComparer<string>.Default.Equals(subject, other.subject) && EqualityComparer<string>.Default.Equals(description, other.description) && EqualityComparer<string>.Default.Equals(location, other.location) && EqualityComparer<string>.Default.Equals(whatId, other.whatId))
		{
			return EqualityComparer<string>.Default.Equals(ownerId, other.ownerId);
		}
		return false;
	}

	/// <summary>
	/// Builds the copy used by with-expressions: base(original) copies the inherited state, then
	/// each of this type's fields is taken from original.
	/// </summary>
	protected EventCommandBase(EventCommandBase original)
		: base(original)
	{
		activityDateTime = original.activityDateTime;
		startDateTime = original.startDateTime;
		endDateTime = original.endDateTime;
		isAllDayEvent = original.isAllDayEvent;
		isPrivate = original.isPrivate;
		subject = original.subject;
		description = original.description;
		location = original.location;
		whatId = original.whatId;
		ownerId = original.ownerId;
	}

	public EventCommandBase()
	{
	}
}
