/*
 * Treats two task entries as duplicates when their contact, matter, Coalesce result of codes,
 * local due date and description all match. Each entry is projected onto a small record, and both
 * Equals and GetHashCode rely on that record's value equality, so the two stay consistent.
 */
using System.Diagnostics.CodeAnalysis;
using static System.StringExtensions;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal class TaskEntryDuplicateComparer : IEqualityComparer<TaskEntry>
{
	public static TaskEntryDuplicateComparer Instance { get; } = new();

	public bool Equals(TaskEntry? x, TaskEntry? y)
	{
		// Two null entries both project to null and compare equal, while a null entry against a
		// non-null one does not.
		return TaskEntryDuplicateRecord.FromTaskEntry(x) == TaskEntryDuplicateRecord.FromTaskEntry(y);
	}

	public int GetHashCode([DisallowNull] TaskEntry obj)
	{
		return TaskEntryDuplicateRecord.FromTaskEntry(obj).GetHashCode();
	}

	internal record TaskEntryDuplicateRecord : DisplayRecord
	{
		public required string? ContactId { get; init; }

		public required string? MatterId { get; init; }

		public required string? PrimaryCode { get; init; }

		public required DateTime? Date_Due_Local { get; init; }

		public required string? Description { get; init; }

		[return: NotNullIfNotNull(nameof(Input))]
		public static TaskEntryDuplicateRecord? FromTaskEntry(TaskEntry? Input)
		{
			TaskEntryDuplicateRecord? Output = default;
			if (Input is not null)
			{
				Output = new()
				{
					ContactId = Input.ContactId,
					MatterId = Input.MatterId,
					PrimaryCode = Input.Codes.Coalesce(),
					Date_Due_Local = Input.Date_Due_Local,
					Description = Input.Description
				};
			}
			return Output;
		}
	}
}
