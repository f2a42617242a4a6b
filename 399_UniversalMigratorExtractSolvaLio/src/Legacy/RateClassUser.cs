using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// A database record that relates users to rate classes and includes the hourly rate.
/// </summary>
record RateClassUser : LegacyRecord<string>
{
	/// <summary>
	///     Initializes a new instance of the <see cref="RateClassUser" /> class.
	/// </summary>
	public RateClassUser()
	{
	}

	/// <summary>
	///     Initializes a new instance of the <see cref="RateClassUser" /> class.
	/// </summary>
	/// <param name="original">Original <see cref="RateClassUser" />.</param>
	[SetsRequiredMembers]
	protected RateClassUser(RateClassUser original) : base(original)
	{
		// This copy constructor backs with-expressions. Every required member must be copied here,
		// because [SetsRequiredMembers] tells the compiler they are all set.
		RateClassId = original.RateClassId;
		UserId = original.UserId;
		HourlyRate = original.HourlyRate;
		Created_At = original.Created_At;
	}
	/// <summary>
	/// Holds the id of the related rate class as a string, matching the string id type of the
	/// records it relates to.
	/// </summary>
	public required string RateClassId { get; init; }
	public required string UserId { get; init; }

	/// <summary>
	/// Gets the hourly rate this record stores.
	/// </summary>
	public required decimal HourlyRate { get; init; }

	/// <summary>
	///     Gets the date and time this record was created.
	/// </summary>
	public required DateTime Created_At { get; init; }

	/// <summary>Gets the type used to compare equality between instances.</summary>
	protected override Type EqualityContract => typeof(RateClassUser);

	/// <summary>
	///     Returns a string that finalizes the debugger display view.
	/// </summary>
	/// <param name="Builder">The Display Builder object.</param>
	/// <returns>A modified debugger display string containing display values.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Maps one row of the rateclassuser table. The hourly rate is read as a decimal, so amounts
	/// keep exact cents with no binary floating-point rounding.
	/// </summary>
	private static RateClassUser Parser(DataReaderParserContext Context) =>
		new RateClassUser
		{
			Id = Context.TryParseString("id"),
			RateClassId = Context.TryParseString("rateclassid"),
			UserId = Context.TryParseString("userid"),
			HourlyRate = Context.TryParseDecimal("hourlyrate"),
			Created_At = Context.Created_At("created_at")
		};

	/// <summary>
	/// Asynchronous method that returns a record set containing the found rec.
	/// </summary>
	/// <param name="ConnectionString" type="string">The connectioin string used to connect to the database.</param>
	/// <param name="ConnectionType" type="DatabaseConnectionType">The database connection Type</param>
	/// <param name="Token" type="CancellationToken">Optional cancellation token.</param>
	/// <returns>A record set that contains the found records.</returns>
	public static IAsyncEnumerable<RateClassUser> ListAsync(string ConnectionString,
															DatabaseConnectionType ConnectionType,
															CancellationToken Token = default)
	{
		// Ordering by rate class and then user groups every user's rate under its class. A caller
		// can then walk one class at a time in a stable order.
		string sql = @"SELECT * FROM rateclassuser order by rateclassid, userid;";
		// The query is deferred and runs only when the returned sequence is enumerated.
		return LegacyParser.ListAsync<RateClassUser>(ConnectionString, ConnectionType, Parser, sql, Token);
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
		builder.Append("RateClassId = ");
		builder.Append(this.RateClassId!);
		builder.Append(", ");
		builder.Append("UserId = ");
		builder.Append(this.UserId!);
		builder.Append(", ");
		builder.Append("HourlyRate = ");
		// Decimal text uses the current culture, so the decimal separator can vary by machine.
		builder.Append(this.HourlyRate.ToString());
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
		// Combines the base hash with the rate class id, user id, hourly rate and creation time,
		// in the same order Equals checks them. Wrapping on overflow is expected in an unchecked
		// context. Keep this list in step with Equals.
		return (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.RateClassId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.UserId)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.HourlyRate)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.Created_At);
	}

	/// <summary>
	///     Determines if two instances are equal.
	/// </summary>
	/// <param name="other">Other <see cref="RateClassUser" />.</param>
	/// <returns>True if the two instances are the same, otherwise false.</returns>
	public virtual bool Equals(RateClassUser? other)
	{
        // Identical references are equal without comparing fields.
        if (object.ReferenceEquals(this, other))
		{
            return true;
		}
		else
		{
            // Decimal equality compares numeric value, so 10.0 and 10.00 count as the same rate
            // even though they print differently.
            return base.Equals(other)
				&& EqualityComparer<string>.Default.Equals(this.RateClassId, other.RateClassId)
				&& EqualityComparer<string>.Default.Equals(this.UserId, other.UserId)
				&& EqualityComparer<decimal>.Default.Equals(this.HourlyRate, other.HourlyRate)
				&& EqualityComparer<DateTime>.Default.Equals(this.Created_At, other.Created_At);
		}
	}

}// end record
