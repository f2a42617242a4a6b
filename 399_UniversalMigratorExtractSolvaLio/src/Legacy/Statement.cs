using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// Database record representing a statement for a contact and matter. Statements have a date, a type and the full path of the statement file.
/// </summary>
record Statement : LegacyRecord<string>
{
	/// <summary>
	///     Initializes a new instance of the <see cref="Statement" /> class.
	/// </summary>
	public Statement()
	{
	}

	/// <summary>
	///     Initializes a new instance of the <see cref="Statement" /> class.
	/// </summary>
	/// <param name="original">Original <see cref="Statement" />.</param>
	[SetsRequiredMembers]
	protected Statement(Statement original) : base(original)
	{
		// This copy constructor backs with-expressions and must copy every required member listed
		// below.
		ContactId = original.ContactId;
		MatterId = original.MatterId;
		StatementDate = original.StatementDate;
		Type = original.Type;
		FullPath = original.FullPath;
		Created_At = original.Created_At;
	}
	/// <summary>
	/// The contact and matter ids link a statement to its client and matter. Both are kept as the
	/// legacy string keys.
	/// </summary>
	public required string ContactId { get; init; }
	public required string MatterId { get; init; }
	/// <summary>
	/// Holds a date with no time of day. Two statements on the same day compare equal on this field
	/// whatever time they were issued.
	/// </summary>
	public required DateOnly StatementDate { get; init; }
	/// <summary>
	/// The statement type is kept as the raw number from the legacy column. No meaning is attached
	/// to its values here.
	/// </summary>
	public required long Type { get; init; }
	/// <summary>
	/// Full path of the statement file as stored in the legacy database. It is carried as text and
	/// never opened or checked here.
	/// </summary>
	public required string FullPath { get; init; }

	/// <summary>
	///     Gets the date and time this record was created.
	/// </summary>
	public required DateTime Created_At { get; init; }

	/// <summary>Gets the type used to compare equality between instances.</summary>
	protected override Type EqualityContract => typeof(Statement);

	/// <summary>
	///     Returns a string that finalizes the debugger display view.
	/// </summary>
	/// <param name="Builder">The Display Builder object.</param>
	/// <returns>A modified debugger display string containing display values.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Maps one row of the statement table. The statementdate column is read as a date only,
	/// dropping any time part.
	/// </summary>
	private static Statement Parser(DataReaderParserContext Context) =>
		new Statement
		{
			Id = Context.TryParseString("id"),
			ContactId = Context.TryParseString("contactid"),
			MatterId = Context.TryParseString("matterid"),
			StatementDate = Context.TryParseDateOnly("statementdate"),
			Type = Context.TryParseLong("type"),
			FullPath = Context.TryParseString("fullpath"),
			Created_At = Context.Created_At("created_at")
		};

	/// <summary>
	/// Asynchronous method that returns a record set containing the found rec.
	/// </summary>
	/// <param name="ConnectionString" type="string">The connectioin string used to connect to the database.</param>
	/// <param name="ConnectionType" type="DatabaseConnectionType">The database connection Type</param>
	/// <param name="Token" type="CancellationToken">Optional cancellation token.</param>
	/// <returns>A record set that contains the found records.</returns>
	public static IAsyncEnumerable<Statement> ListAsync(string ConnectionString,
														DatabaseConnectionType ConnectionType,
														CancellationToken Token = default)
	{
		// Ordered by date, then contact, then matter, so statements appear in date order. Same-day
		// statements are grouped by client and then matter.
		string sql = @"SELECT * FROM statement order by statementdate, contactid, matterid;";
		// The query is deferred until the sequence is enumerated, and cancellation goes through
		// the token.
		return LegacyParser.ListAsync<Statement>(ConnectionString, ConnectionType, Parser, sql, Token);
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
		builder.Append("ContactId = ");
		builder.Append(this.ContactId!);
		builder.Append(", ");
		builder.Append("MatterId = ");
		builder.Append(this.MatterId!);
		builder.Append(", ");
		builder.Append("StatementDate = ");
		builder.Append(this.StatementDate.ToString());
		builder.Append(", ");
		builder.Append("Type = ");
		builder.Append(this.Type.ToString());
		builder.Append(", ");
		builder.Append("FullPath = ");
		// The path is appended verbatim, so long paths make this text long.
		builder.Append(this.FullPath!);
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
		// Hashes the base and the six statement fields in the order Equals compares them. Overflow
		// wraps in an unchecked context. Adding or removing a field means changing both places.
		return (((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ContactId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MatterId)) * -1521134295 + EqualityComparer<DateOnly>.Default.GetHashCode(this.StatementDate)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.Type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.FullPath)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.Created_At);
	}

	/// <summary>
	///     Determines if two instances are equal.
	/// </summary>
	/// <param name="other">Other <see cref="Statement" />.</param>
	/// <returns>True if the two instances are the same, otherwise false.</returns>
	public virtual bool Equals(Statement? other)
	{
        // Identical references are equal without comparing fields.
        if (object.ReferenceEquals(this, other))
		{
            return true;
		}
		else
		{
            // Path comparison is ordinal and case-sensitive. Two paths that differ only in letter
            // case make the records unequal.
            return base.Equals(other)
				&& EqualityComparer<string>.Default.Equals(this.ContactId, other.ContactId)
				&& EqualityComparer<string>.Default.Equals(this.MatterId, other.MatterId)
				&& EqualityComparer<DateOnly>.Default.Equals(this.StatementDate, other.StatementDate)
				&& EqualityComparer<long>.Default.Equals(this.Type, other.Type)
				&& EqualityComparer<string>.Default.Equals(this.FullPath, other.FullPath)
				&& EqualityComparer<DateTime>.Default.Equals(this.Created_At, other.Created_At);
		}
	}

}// end record
