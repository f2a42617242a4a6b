using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// Database record representing a task entry like a calendar event.
/// </summary>
record TaskEntry : LegacyRecord<string>
{
	/// <summary>
	///     Initializes a new instance of the <see cref="TaskEntry" /> class.
	/// </summary>
	public TaskEntry()
	{
	}

	/// <summary>
	///     Initializes a new instance of the <see cref="TaskEntry" /> class.
	/// </summary>
	/// <param name="original">Original <see cref="TaskEntry" />.</param>
	[SetsRequiredMembers]
	protected TaskEntry(TaskEntry original) : base(original)
	{
		// This copy constructor backs with-expressions. It must copy every required member,
		// including both nullable dates.
		MatterId = original.MatterId;
		UserId = original.UserId;
		Subject = original.Subject;
		Description = original.Description;
		Priority = original.Priority;
		Due_At = original.Due_At;
		Completed_At = original.Completed_At;
		IsComplete = original.IsComplete;
		Created_At = original.Created_At;
	}
	/// <summary>
	/// The task belongs to a matter and a user through their legacy string ids.
	/// </summary>
	public required string MatterId { get; init; }
	public required string UserId { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }

	/// <summary>
	/// Gets an integer value representing the priority of this event.
	/// </summary>
	public required long Priority { get; init; }

	/// <summary>
	/// Gets if this task was completed and the date it was marked complete.
	/// </summary>
	public required DateTime? Completed_At { get; init; }

	/// <summary>
	/// Gets a boolean value representing if this item was marked complete.
	/// </summary>
	public required bool IsComplete { get; init; }

	/// <summary>
	/// Gets if this item is scheduled to be completed or due and the date it is scheduled to complete.
	/// </summary>
	public required DateTime? Due_At { get; init; }

	/// <summary>
	///     Gets the date and time this record was created.
	/// </summary>
	public required DateTime Created_At { get; init; }

	/// <summary>Gets the type used to compare equality between instances.</summary>
	protected override Type EqualityContract => typeof(TaskEntry);

	/// <summary>
	///     Returns a string that finalizes the debugger display view.
	/// </summary>
	/// <param name="Builder">The Display Builder object.</param>
	/// <returns>A modified debugger display string containing display values.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

	/// <summary>
	/// Maps one row of the taskentry table. The due and completion values are each built from
	/// separate date and time columns. OldIsNull then turns certain parsed values into null before
	/// they are stored.
	/// </summary>
	private static TaskEntry Parser(DataReaderParserContext Context) =>
		new TaskEntry
		{
			Id = Context.TryParseString("id"),
			MatterId = Context.TryParseString("matterid"),
			UserId = Context.TryParseString("userid"),
			Subject = Context.TryParseString("subject"),
			Description = Context.TryParseString("description"),
			Priority = Context.TryParseLong("priority"),
			Due_At = Context.TryParseDateTime("duedate", "duetime").OldIsNull(),
			Completed_At = Context.TryParseDateTime("completedate", "completetime").OldIsNull(),
			IsComplete = Context.TryParseBool("iscomplete"),
			Created_At = Context.Created_At("created_at")
		};

	/// <summary>
	/// Asynchronous method that returns a record set containing the found rec.
	/// </summary>
	/// <param name="ConnectionString" type="string">The connectioin string used to connect to the database.</param>
	/// <param name="ConnectionType" type="DatabaseConnectionType">The database connection Type</param>
	/// <param name="Token" type="CancellationToken">Optional cancellation token.</param>
	/// <returns>A record set that contains the found records.</returns>
	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString,
														DatabaseConnectionType ConnectionType,
														CancellationToken Token = default)
	{
		// Rows are ordered by the due date column alone, then by subject. The duetime column is
		// not part of the order, so tasks due the same day are sorted by subject, not by time.
		// Where rows with a null due date fall depends on the database.
		string sql = @"SELECT * FROM taskentry order by duedate, subject;";
		// The query is deferred until the sequence is enumerated.
		return LegacyParser.ListAsync<TaskEntry>(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	/// <summary>
	///     Prints the members of a record. The method should return true if the method prints members (i.e. the record does not
	///     directly derive from object) and false if it does not. This method should return a result that could be passed to
	///     a base record's PrintMembers method.
	/// </summary>
	/// <param name="builder">The <see cref="StringBuilder" /> being printed.</param>
	/// <returns>True if there are more member to print, otherwise false.</returns>
	/// <remarks>This method prints out properties defined by inheriting types.</remarks>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A separator follows the base members only if the base printed any.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("MatterId = ");
		builder.Append(this.MatterId!);
		builder.Append(", ");
		builder.Append("UserId = ");
		builder.Append(this.UserId!);
		builder.Append(", ");
		builder.Append("Subject = ");
		builder.Append(this.Subject!);
		builder.Append(", ");
		builder.Append("Description = ");
		builder.Append(this.Description!);
		builder.Append(", ");
		builder.Append("Priority = ");
		builder.Append(this.Priority.ToString());
		builder.Append(", ");
		builder.Append("Due_At = ");
		// A null date prints as empty text after the label, because calling ToString on a null
		// nullable value gives an empty string.
		builder.Append(this.Due_At.ToString());
		builder.Append(", ");
		builder.Append("Completed_At = ");
		builder.Append(this.Completed_At.ToString());
		builder.Append(", ");
		builder.Append("IsComplete = ");
		builder.Append(this.IsComplete.ToString());
		builder.Append(", ");
		builder.Append("Created_At = ");
		builder.Append(this.Created_At.ToString());
		return true;
	}

	/// <summary>
	///     Creates a hash code.
	/// </summary>
	/// <returns>The created hash code.</returns>
	public override int GetHashCode()
	{
		// Hashes the base and all nine task fields in the same order Equals compares them. Null
		// dates hash consistently through the nullable comparer. Overflow wraps in an unchecked
		// context.
		return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MatterId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.UserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Subject)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Description)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.Priority)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Due_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Completed_At)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.IsComplete)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.Created_At);
	}

	/// <summary>
	///     Determines if two instances are equal.
	/// </summary>
	/// <param name="other">Other <see cref="TaskEntry" />.</param>
	/// <returns>True if the two instances are the same, otherwise false.</returns>
	public virtual bool Equals(TaskEntry? other)
	{
        // Identical references are equal without comparing fields.
        if (object.ReferenceEquals(this, other))
		{
            return true;
		}
		else
		{
            // Two null dates count as equal. A null date and a set date never match.
            return base.Equals(other)
				&& EqualityComparer<string>.Default.Equals(this.MatterId, other.MatterId)
				&& EqualityComparer<string>.Default.Equals(this.UserId, other.UserId)
				&& EqualityComparer<string>.Default.Equals(this.Subject, other.Subject)
				&& EqualityComparer<string>.Default.Equals(this.Description, other.Description)
				&& EqualityComparer<long>.Default.Equals(this.Priority, other.Priority)
				&& EqualityComparer<DateTime?>.Default.Equals(this.Due_At, other.Due_At)
				&& EqualityComparer<DateTime?>.Default.Equals(this.Completed_At, other.Completed_At)
				&& EqualityComparer<bool>.Default.Equals(this.IsComplete, other.IsComplete)
				&& EqualityComparer<DateTime>.Default.Equals(this.Created_At, other.Created_At);
		}
	}

}// end record
