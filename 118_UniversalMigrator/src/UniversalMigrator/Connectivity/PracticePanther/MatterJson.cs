using System.Collections.Immutable;
using System.Diagnostics;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;

/**
 * Represents a matter (a.k.a. case) with client name, dates, status, etc.
 * 
 * @see https://app.practicepanther.com/docs/api/#matters
 */
[DebuggerDisplay("{DebuggerDisplay,nq}")]
public record MatterJson() : JsonBase {
	private readonly long? mNumber;

	/**
	 * The number of this matter.
	 */
	public long? Number {
		get => mNumber;
		init => mNumber = value;
	}

	private readonly string? mDisplayName;

	/**
	 * The display name of this matter.
	 */
	public string? Display_Name {
		get => mDisplayName;
		init => mDisplayName = value;
	}

	private readonly string? mName;

	/**
	 * A name which uniquely identifies the Matter & matches the primary client in the matter.
	 */
	public string? Name {
		get => mName;
		init => mName = value;
	}

	private readonly string? mNotes;

	/**
	 * The notes of this matter.
	 */
	public string? Notes {
		get => mNotes;
		init => mNotes = value;
	}

	private readonly DateTimeOffset? mOpenDate;

	/**
	 * The date of this matter was opened.
	 */
	public DateTimeOffset? Open_Date {
		get => mOpenDate;
		init => mOpenDate = value;
	}

	private readonly DateTimeOffset? mCloseDate;

	/**
	 * The date of this matter was closed.
	 */
	public DateTimeOffset? Close_Date {
		get => mCloseDate;
		init => mCloseDate = value;
	}

	private readonly DateTimeOffset? mStatuteOfLimitationDate;

	/**
	 * The statute of limitation date of this matter.
	 */
	public DateTimeOffset? Statute_Of_Limitation_Date {
		get => mStatuteOfLimitationDate;
		init => mStatuteOfLimitationDate = value;
	}

	private readonly MatterStatus mStatus;

	/**
	 * The status of the matter.
	 */
	public MatterStatus Status {
		get => mStatus;
		init => mStatus = value;
	}

	private readonly AccountReferenceJson? mAccountRef;

	/**
	 * The primary client associated with this matter.
	 */
	public AccountReferenceJson? Account_Ref {
		get => mAccountRef;
		init => mAccountRef = value;
	}

	private readonly ImmutableArray<string>? mTags;

	/**
	 * Tags related to the matter.
	 */
	public ImmutableArray<string>? Tags {
		get => mTags;
		init => mTags = value;
	}

	private readonly ImmutableArray<UserReferenceJson>? mAssignedToUsers;

	/**
	 * The attorneys and staff you would like to assign to the matter.
	 */
	public ImmutableArray<UserReferenceJson>? Assigned_To_Users {
		get => mAssignedToUsers;
		init => mAssignedToUsers = value;
	}

	private readonly ImmutableArray<CustomFieldValueJson>? mCustomFieldValues;

	/**
	 * Values for <seealso cref="CustomFieldJson">custom fields</seealso>.
	 * <para>
	 * <strong>IMPORTANT</strong>:
	 *	Values must be unique per <seealso cref="CustomFieldJson.Id">custom field</seealso>.
	 *	If multiple values per custom field are used, only the last one will be persisted.
	 * </para>
	 */
	public ImmutableArray<CustomFieldValueJson>? Custom_Field_Values {
		get => mCustomFieldValues;
		init => mCustomFieldValues = value;
	}

	/// <summary>
	/// The debugger summary adds only the name, which is enough to tell matters apart while
	/// debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
	}

	/// <summary>
	/// Overrides the compiler-generated record ToString so the output is framed by this type's own
	/// name and the members listed in PrintMembers below.
	/// </summary>
	public override string ToString() {
		StringBuilder builder = new();

		builder.Append($$"""{{nameof(MatterJson)}} { """);
		// PrintMembers always returns true here, so a space always comes before the closing brace.
		if (PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder) {
		{
			// The base members come first; the separator is added only when the base wrote
			// something, so the output never starts with a stray comma.
			if (base.PrintMembers(builder)) {
				builder.Append(", ");
			}

			builder.Append($$"""{{nameof(Number)}} = """);
			// A null number prints as an empty string, since ToString on an empty nullable long
			// gives an empty string.
			builder.Append(Number.ToString());

			builder.Append($$""", {{nameof(Display_Name)}} = """);
			builder.Append(Display_Name);

			builder.Append($$""", {{nameof(Name)}} = """);
			builder.Append(Name);

			builder.Append($$""", {{nameof(Notes)}} = """);
			builder.Append(Notes);

			builder.Append($$""", {{nameof(Open_Date)}} = """);
			// Dates use the current culture's DateTimeOffset format, and a missing date prints
			// nothing after the equals sign.
			builder.Append(Open_Date.ToString());

			builder.Append($$""", {{nameof(Close_Date)}} = """);
			builder.Append(Close_Date.ToString());

			builder.Append($$""", {{nameof(Statute_Of_Limitation_Date)}} = """);
			builder.Append(Statute_Of_Limitation_Date.ToString());

			builder.Append($$""", {{nameof(Status)}} = """);
			builder.Append(Status.ToString());

			builder.Append($$""", {{nameof(Account_Ref)}} = """);
			// StringBuilder.Append(object) calls the reference's own ToString, and a null
			// reference appends nothing.
			builder.Append(Account_Ref);

			builder.Append($$""", {{nameof(Tags)}} = """);
			// This prints the type name of the nullable immutable array rather than the tags
			// themselves, and prints nothing when no tags were given.
			builder.Append(Tags.ToString());

			builder.Append($$""", {{nameof(Assigned_To_Users)}} = """);
			builder.Append(Assigned_To_Users.ToString());
			// The separator is written here, so Custom_Field_Values must stay the last member
			// printed.
			builder.Append(", ");
		}

		builder.Append($$"""{{nameof(Custom_Field_Values)}} = """);
		builder.Append(Custom_Field_Values.ToString());
		// Returning true tells ToString and any derived record that members were written and a
		// separator is needed.
		return true;
	}
}
