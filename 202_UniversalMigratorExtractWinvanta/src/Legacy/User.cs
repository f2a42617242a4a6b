/*
 * Reads user login records from a legacy database as an async stream. ListAsync passes BaseQuery
 * and Parser to LegacyParser.ListAsync, which maps the rows to User records.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS1591

namespace UniversalMigrator.Extract.Winvantage.Legacy;

internal partial record User : LegacyRecord<long>
{
	public required string UserName { get; init; }
	public required bool IsActive { get; init; }
	public required string ComputerName { get; init; }
	/// <summary>
	/// Filled from the same UserId column as UserName, so the two always hold the same text.
	/// </summary>
	public required string ReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.UserName).Status.Add(this.IsActive);

	private static User Parser(DataReaderParserContext Context)
	{
		// IsActive is true only when this Logout value equals "N", ignoring case. For example, "n"
		// gives true, while "Y" or any other text gives false.
		var Logout = Context.TryParseString(Columns.Logout, true);
		return new User
		{
			Id = Context.TryParseLong(Columns.Id),
			UserName = Context.TryParseString(Columns.UserId, true),
			ReferenceCode = Context.TryParseString(Columns.UserId, true),
			ComputerName = Context.TryParseString(Columns.ComputerMachine, true),
			IsActive = Logout.Equals("N", StringComparison.InvariantCultureIgnoreCase),
		};
	}

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = BaseQuery;
		return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
