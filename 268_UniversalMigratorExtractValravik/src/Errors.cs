using System;
using System.IO;

namespace UniversalMigrator.Extract.Valravik.Agents;

/// <summary>
/// The errors the agents raise for a record they cannot key or name.
/// </summary>
internal static class Errors
{
	public static InvalidDataException CalendarEntryWithoutId() => new("A calendar entry has no id.");

	public static InvalidDataException CalendarEntryCategoryWithoutId() => new("An appointment type has no id.");

	public static InvalidDataException CalendarEntryCategoryWithoutSubject() => new("An appointment type has no title.");

	/// <summary>
	/// Throws the error; typed as text so that it can stand where a missing text is replaced.
	/// </summary>
	public static string Throw(this Exception This) => throw This;
}

internal static class Ensure
{
	internal static class Exception
	{
		public static KeyNotFoundException NotFound(string Name) => new($"{Name} was not found.");
	}
}

/// <summary>
/// The gender the service records when none was given.
/// </summary>
internal static class ConstGenderNames
{
	public const string Unspecified = "Unspecified";
}
