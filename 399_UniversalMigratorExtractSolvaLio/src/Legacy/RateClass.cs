using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// Represents a rate class that contains billing rates for users. Includes the subject(title) of the rate class.
/// </summary>
record RateClass : LegacyRecord<string>
{
	/// <summary>
	///     Initializes a new instance of the <see cref="RateClass" /> class.
	/// </summary>
	public RateClass()
	{
	}

	/// <summary>
	///     Initializes a new instance of the <see cref="RateClass" /> class.
	/// </summary>
	/// <param name="original">Original <see cref="RateClass" />.</param>
	[SetsRequiredMembers]
	protected RateClass(RateClass original) : base(original)
	{
		// This copy constructor backs the record's with-expressions. Any property added later must
		// be copied here too, or clones will silently lose its value.
		Subject = original.Subject;
		Created_At = original.Created_At;
	}
	/// <summary>
	/// The subject also serves as the sort key in ListAsync. It is shown in the debugger display,
	/// so two rate classes can be told apart without reading their ids.
	/// </summary>
	public required string Subject { get; init; }

	/// <summary>
	///     Gets the date and time this record was created.
	/// </summary>
	public required DateTime Created_At { get; init; }

	/// <summary>Gets the type used to compare equality between instances.</summary>
	protected override Type EqualityContract => typeof(RateClass);

	/// <summary>
	///     Returns a string that finalizes the debugger display view.
	/// </summary>
	/// <param name="Builder">The Display Builder object.</param>
	/// <returns>A modified debugger display string containing display values.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// Maps one row of the rateclass table. Column names must match the legacy schema exactly. The
	/// created_at value goes through the context's own Created_At reader, not a generic date parse.
	/// </summary>
	private static RateClass Parser(DataReaderParserContext Context) =>
		new RateClass
		{
			Id = Context.TryParseString("id"),
			Subject = Context.TryParseString("subject"),
			Created_At = Context.Created_At("created_at")
		};

	/// <summary>
	/// Asynchronous method that returns a record set containing the found rec.
	/// </summary>
	/// <param name="ConnectionString" type="string">The connectioin string used to connect to the database.</param>
	/// <param name="ConnectionType" type="DatabaseConnectionType">The database connection Type</param>
	/// <param name="Token" type="CancellationToken">Optional cancellation token.</param>
	/// <returns>A record set that contains the found records.</returns>
	public static IAsyncEnumerable<RateClass> ListAsync(string ConnectionString,
														DatabaseConnectionType ConnectionType,
														CancellationToken Token = default)
	{
		// Rows come back ordered by subject, so repeated runs list rate classes in the same
		// sequence. Rows sharing a subject keep whatever order the database returns them in.
		string sql = @"SELECT * FROM rateclass order by subject;";
		// The listing is returned as a lazy async sequence. The query runs only when a caller
		// enumerates it and passes the token along.
		return LegacyParser.ListAsync<RateClass>(ConnectionString, ConnectionType, Parser, sql, Token);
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
		// The base prints its own members first. A separator is needed only when the base wrote
		// something, which avoids a leading comma.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Subject = ");
		builder.Append(this.Subject!);
		builder.Append(", ");
		builder.Append("Created_At = ");
		// Uses the current culture's default date format. Text from this method may therefore
		// differ between machines and should not be parsed back.
		builder.Append(this.Created_At.ToString());
		return true;
	}

	/// <summary>
	///     Creates a hash code.
	/// </summary>
	/// <returns>The created hash code.</returns>
	public override int GetHashCode()
	{
		// Mixes the base hash with each field in the same order the Equals method compares them.
		// In an unchecked context the multiplications wrap around instead of throwing. Any field
		// added to Equals must also be added here, or equal records could hash differently.
		return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Subject)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.Created_At);
	}

	/// <summary>
	///     Determines if two instances are equal.
	/// </summary>
	/// <param name="other">Other <see cref="RateClass" />.</param>
	/// <returns>True if the two instances are the same, otherwise false.</returns>
	public virtual bool Equals(RateClass? other)
	{
        // A reference match short-circuits. Otherwise the base comparison runs first, so a
        // mismatch on base members or the equality contract skips the field comparisons.
        if (object.ReferenceEquals(this, other))
		{
            return true;
		}
		else
		{
            return base.Equals(other)
				&& EqualityComparer<string>.Default.Equals(this.Subject, other.Subject)
				&& EqualityComparer<DateTime>.Default.Equals(this.Created_At, other.Created_At);
		}
	}

}// end record
