using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.FormattableString;
namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The users file.
/// </summary>
/// <remarks>
/// Create Date is indexed.
/// </remarks>
internal record User : LegacyRecord<string>
{
	/// <summary>
	/// Gets the name of the <see cref="User"/>.
	/// </summary>
	/// <remarks>
	/// Type: Char 31, must start with a letter.
	/// </remarks>
	public required string FullName { get; init; }

	/// <summary>
	/// Gets the <see cref="User"/>'s initials.
	/// </summary>
	/// <remarks>
	/// Type CHAR 31, must start with a letter.
	/// </remarks>
	public required string Initials { get; init; }

	/// <summary>
	/// Gets the <see cref="User"/>'s office phone number.
	/// </summary>
	/// <remarks>
	/// Type CHAR 31.
	/// </remarks>
	public required string? Phone_Office { get; init; }

	/// <summary>
	/// Gets the <see cref="User"/>'s cell phone number.
	/// </summary>
	/// <remarks>
	/// Type CHAR 31.
	/// </remarks>
	public required string? Phone_Cell { get; init; }

	/// <summary>
	/// Gets the <see cref="User"/>'s fax number.
	/// </summary>
	/// <remarks>
	/// Type CHAR 31.
	/// </remarks>
	public required string? Fax { get; init; }

	/// <summary>
	/// Gets the <see cref="User"/>'s e-mail address.
	/// </summary>
	/// <remarks>
	/// Type CHAR 31.
	/// </remarks>
	public required string? Email { get; init; }

	/// <summary>
	/// Gets the <see cref="User"/>'s default billing rate.
	/// </summary>
	/// <remarks>
	/// Type DC 93.
	/// </remarks>
	public required decimal DefaultRate { get; init; }

	/// <summary>
	/// Gets whether the user is deleted or not.
	/// </summary>
	/// <remarks>
	/// Type INT 01.
	/// </remarks>
	public required bool IsDeleted { get; init; }

	/// <summary>
	/// Gets the date and time the user was created.
	/// </summary>
	/// <remarks>
	/// Type DTTM 10.
	/// </remarks>
	public required DateTime Created_At { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.FullName)
			.Postfix.Add(this.Email);

	/// <summary>
	/// Maps one row of tfWho to a User; the user code column becomes Id, which is the same value
	/// TimeActivity reads into UserId, so the two can be joined on it.
	/// </summary>
	private static User Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseString("UserCode", true),
			FullName = Context.TryParseString("UserName", true),
			Initials = Context.TryParseString("UserInit", true),
			Phone_Office = Context.TryParseString("Office", true),
			Phone_Cell = Context.TryParseString("Cell", true),
			Fax = Context.TryParseString(nameof(Fax), true),
			Email = Context.TryParseString(nameof(Email), true),
			DefaultRate = Context.TryParseDecimal("BillingRate"),
			Created_At = Context.Created_At(),
			IsDeleted = Context.TryParseBool("HasBeenDeleted"),
		};

	/// <summary>
	/// Asynchronously gets the <see cref="User"/> enumerator.
	/// </summary>
	/// <param name="ConnectionString">Connection string to access the database.</param>
	/// <param name="ConnectionType">Type of database connection.</param>
	/// <param name="Token">Optional cancellation token.</param>
	/// <returns>Asynchronous enumerator.</returns>
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Ordered by sysid rather than by UserCode, so records come back in row-identifier order
		// and not in the order of their Id values.
		var more = Invariant($"""
		select * from tfWho 
		Order By sysid
		""");
		// Enumeration is lazy, as with the activity list; nothing is read from tfWho until the
		// sequence is iterated.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, more, Token);
	}
}
