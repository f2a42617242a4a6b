/*
 * Reads the employee table ordered by name and turns each row into an immutable User. ListAsync
 * passes its SQL and the Parser method to LegacyParser, and the parser reads columns by the
 * aliases the SQL assigns. The 25 rate columns are gathered into a dictionary keyed by rate level,
 * so the query, the loop bound and the aliases must change together.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

#pragma warning disable SA1402 // File may only contain a single type
internal record User : LegacyRecord<String>
{
	public required String FirstName { get; init; }
	public required String MiddleName { get; init; }
	public required String LastName { get; init; }
	public required Boolean IsActive { get; init; }

	/// <summary>
	/// Keys are rate levels 1 through 25 once parsed, and the set accessor is protected so only the
	/// parser fills it. A User created without the parser keeps the empty dictionary.
	/// </summary>
	public ImmutableDictionary<Int64, Decimal> RateLevels { get; protected set; } = ImmutableDictionary<Int64, Decimal>.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([this.FirstName, this.LastName]);

	private static User Parser(DataReaderParserContext Context)
	{
		var d = new Dictionary<Int64, Decimal>();
		// The bound of 25 matches the columns Rate1 through Rate25 in the query.
		for (var i = 1; i <= 25; i++)
		{
#pragma warning disable IDE0053 // Use expression body for lambda expression
			// For example, i = 3 reads the column aliased HourlyRate3, which comes from Rate3.
			var hourlyRate = Context.TryParseDecimal("HourlyRate" + i);
#pragma warning restore IDE0053 // Use expression body for lambda expression
			d[i] = hourlyRate;
		}

		// Id is read by nameof(Id), which matches the alias on [Name]. Active is read under its
		// own column name because the query leaves it unaliased.
		return new()
		{
			Id = Context.TryParseString(nameof(Id), isRequired: true),
			FirstName = Context.TryParseString(nameof(FirstName), isRequired: true),
			MiddleName = Context.TryParseString(nameof(MiddleName), isRequired: true),
			LastName = Context.TryParseString(nameof(LastName), isRequired: true),
			IsActive = Context.TryParseBool("Active"),
			RateLevels = d.ToImmutableDictionary()
		};
	}

	public static IAsyncEnumerable<User> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Each alias here is the exact column name that Parser asks for.
		const String SQLText = """
			SELECT
			   [Name] AS [Id]
			  ,[Firstname] AS [FirstName]
			  ,[Middlename] AS [MiddleName]
			  ,[Lastname] AS [LastName]
			  ,[Active]
			  ,[Rate1] AS [HourlyRate1]
			  ,[Rate2] AS [HourlyRate2]
			  ,[Rate3] AS [HourlyRate3]
			  ,[Rate4] AS [HourlyRate4]
			  ,[Rate5] AS [HourlyRate5]
			  ,[Rate6] AS [HourlyRate6]
			  ,[Rate7] AS [HourlyRate7]
			  ,[Rate8] AS [HourlyRate8]
			  ,[Rate9] AS [HourlyRate9]
			  ,[Rate10] AS [HourlyRate10]
			  ,[Rate11] AS [HourlyRate11]
			  ,[Rate12] AS [HourlyRate12]
			  ,[Rate13] AS [HourlyRate13]
			  ,[Rate14] AS [HourlyRate14]
			  ,[Rate15] AS [HourlyRate15]
			  ,[Rate16] AS [HourlyRate16]
			  ,[Rate17] AS [HourlyRate17]
			  ,[Rate18] AS [HourlyRate18]
			  ,[Rate19] AS [HourlyRate19]
			  ,[Rate20] AS [HourlyRate20]
			  ,[Rate21] AS [HourlyRate21]
			  ,[Rate22] AS [HourlyRate22]
			  ,[Rate23] AS [HourlyRate23]
			  ,[Rate24] AS [HourlyRate24]
			  ,[Rate25] AS [HourlyRate25]
			FROM
				[dbo].[p_Emanager]
			ORDER BY [Name]
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLText, Token);
	}
}
#pragma warning restore SA1402 // File may only contain a single type
