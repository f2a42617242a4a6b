using System.Collections.Immutable;
using System.Diagnostics;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;

/**
 * Represents a note with reference to the client and matter it belongs to, and the timestamp when it should happen.
 *
 * @see https://app.practicepanther.com/docs/api/#notes
 */
[DebuggerDisplay("{DebuggerDisplay,nq}")]
public record NoteJson() : JsonBase {
	private readonly AccountReferenceJson? mAccountRef;

	/**
	 * The primary client associated with this note.
	 */
	public AccountReferenceJson? Account_Ref {
		get => mAccountRef;
		init => mAccountRef = value;
	}

	private readonly MatterReferenceJson? mMatterRef;

	/**
	 * The matter associated with this note.
	 */
	public MatterReferenceJson? Matter_Ref {
		get => mMatterRef;
		init => mMatterRef = value;
	}

	private readonly string? mSubject;

	/**
	 * The subject of this note.
	 */
	public string? Subject {
		get => mSubject;
		init => mSubject = value;
	}

	private readonly string? mNote;

	/**
	 * The text of this note.
	 */
	public string? Note {
		get => mNote;
		init => mNote = value;
	}

	private readonly DateTimeOffset? mDate;

	/**
	 * The date of this note.
	 */
	public DateTimeOffset? Date {
		get => mDate;
		init => mDate = value;
	}

	private readonly ImmutableArray<UserReferenceJson>? mAssignedToUsers;

	/**
	 * The attorneys and staff assigned to this note.
	 */
	public ImmutableArray<UserReferenceJson>? Assigned_To_Users {
		get => mAssignedToUsers;
		init => mAssignedToUsers = value;
	}

	private readonly ImmutableArray<string>? mTags;

	/**
	 * Tags related to this note.
	 */
	public ImmutableArray<string>? Tags {
		get => mTags;
		init => mTags = value;
	}

	/// <summary>
	/// The debugger summary adds the subject, so a note with no subject shows only the base data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	/// <summary>
	/// Replaces the generated record ToString so it starts with this type's name and then lists the
	/// members in PrintMembers order.
	/// </summary>
	public override string ToString() {
		StringBuilder builder = new();

		builder.Append($$"""{{nameof(NoteJson)}} { """);
		if (PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder) {
		{
			// The base members go first; the comma is added only when the base printed something,
			// so a note never starts with a stray separator.
			if (base.PrintMembers(builder)) {
				builder.Append(", ");
			}

			builder.Append($$"""{{nameof(Account_Ref)}} = """);
			// Null references append nothing, so a missing client or matter leaves only the label.
			builder.Append(Account_Ref);

			builder.Append($$""", {{nameof(Matter_Ref)}} = """);
			builder.Append(Matter_Ref);

			builder.Append($$""", {{nameof(Subject)}} = """);
			builder.Append(Subject);

			builder.Append($$""", {{nameof(Note)}} = """);
			builder.Append(Note);

			builder.Append($$""", {{nameof(Date)}} = """);
			builder.Append(Date.ToString());

			builder.Append($$""", {{nameof(Assigned_To_Users)}} = """);
			// Nullable immutable arrays print their type name, not their items, and print nothing
			// when unset.
			builder.Append(Assigned_To_Users.ToString());

			builder.Append($$""", {{nameof(Tags)}} = """);
			builder.Append(Tags.ToString());
		}
		// Always true, so ToString always adds a space before the closing brace.
		return true;
	}
}
