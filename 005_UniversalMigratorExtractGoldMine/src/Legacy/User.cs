/*
 * Loads every row of ASUSER, with no filter or ordering, as User records. ListAsync passes the
 * query and Parser to LegacyParser.ListAsync, which calls Parser once per row. Parser reads the
 * trimmed record id, user name and name columns and turns the email column into a list.
 */
using System.Collections.Immutable;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.GoldMine.Legacy
{
	/// <summary>
	/// Tracks a single user record.
	///
	/// Users in GoldMine are unified for Sharing, additional information, as well as
	/// authentication information.
	///
	/// This will condense those all to a single user.
	/// </summary>
	internal partial record User : UniversalMigrator.Storage.Legacy.LegacyRecord
	{
		public required string RecordId { get; init; }

		public required string UserName { get; init; }

		public required string Name { get; init; }

		public required ImmutableArray<string> Emails { get; init; }

		/// <summary>
		/// UserName serves as both the debugger id and the data text; RecordId does not appear.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base
				.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(UserName)
				.Data.Add(UserName);

		/// <summary>
		/// For an email value of "a@x;;b@x; ", the split drops the empty piece and WhereIsNotBlank
		/// drops " ", leaving a@x and b@x.
		/// </summary>
		private static User Parser(System.Data.DataReaderParserContext Context)
			=> new User {
				RecordId = Context.RecordId(COLUMN_RECORD_ID),
				UserName = Context.TryParseString(COLUMN_USER_NAME, true)!,
				Name = Context.TryParseString(COLUMN_USER_NAME2, true)!,
				Emails = Context.TryParseString(COLUMN_USER_EMAIL, true)!
					.SplitSemicolon(System.StringSplitOptions.RemoveEmptyEntries)
					.WhereIsNotBlank()
					.ToImmutableArray(),
			};

		public static System.Collections.Generic.IAsyncEnumerable<User> ListAsync(
			string ConnectionString,
			UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
			System.Threading.CancellationToken Token = default
		) {
			var Query = @$"
SELECT
	*

FROM ASUSER
";

			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				Query,
				Token
			);
		}
	}
}
