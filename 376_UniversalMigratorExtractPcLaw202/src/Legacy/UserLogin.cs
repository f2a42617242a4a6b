using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UniversalMigrator.Extract.PcLaw2021.Resources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
	/// <summary>
	/// The User Logins table specifies the usernames and security levels that determine
	/// each person's access to the PCLaw application.
	/// </summary>
	[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
	internal record UserLogin : LegacyRecord<Int64>
	{
		/// <summary>
		/// username
		/// </summary>
		public required String Username { get; init; }
		
		/// <summary>
		/// email address
		/// </summary>
		public required String EmailAddress { get; init; }
		
		/// <summary>
		/// For disabling the login
		/// </summary>
		public required Boolean IsEnabled { get; init; }
		
		/// <summary>
		/// The user's full name
		/// </summary>
		public required String FullName { get; init; }
		
		/// <summary>
		/// If the username is associated with a corresponding record in the <see cref="User"/> table, then the ID of that record is specified here.
		/// </summary>
		public Int64? UserId { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(Username).Status.IsEnabled(IsEnabled).Postfix.Add(EmailAddress);

		/* ========================================================
		 * SQL-related
		 */
		
		/// <summary>A static <see cref="DataReaderParserFactory{TOut,TContext}"/> used to convert SQL records into .NET records, asynchronously</summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/> that provides information from the SQL database</param>
		/// <returns >An initialized <see cref="UserLogin"/></returns>
		private static UserLogin Parser(DataReaderParserContext Context) =>
			new UserLogin
			{
				Id = Context.TryParseLong(PcLawField<UserLogin>.AccessNumber),
				Username = Context.TryParseString(PcLawField<UserLogin>.UserLogin, TrimWhitespace:true),
				FullName = Context.TryParseString(PcLawField<UserLogin>.FullName, TrimWhitespace:true),
				IsEnabled = !Context.TryParseBool(PcLawField<UserLogin>.Disabled),
				EmailAddress = Context.TryParseString(PcLawField<UserLogin>.EmailAddress, TrimWhitespace:true),
				UserId = Context.TryParseLong(PcLawField<UserLogin>.UserAccessNumber).ZeroIsNull(),
			};

		/// <summary>
		/// Asynchronously list the user logins in SQL and convert them to
		/// legacy records
		/// </summary>
		/// <param name="ConnectionString">The connection string to use for the database</param>
		/// <param name="ConnectionType">The type of connection string to interpret it as</param>
		/// <param name="Token">The optional cancellation token to use in order to cancel this operation early</param>
		/// <returns>An asynchronous <see cref="IAsyncEnumerable{TItem}"/> of <see cref="UserLogin"/> objects</returns>
		public static IAsyncEnumerable<UserLogin> ListAsync(
			String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// UserAccessNumber links a login to a Users row. Parser turns 0 into a null UserId, so
			// a login with no linked user prints an empty UserId rather than 0. The Disabled
			// column is flipped to give IsEnabled.
			var sql = $@"
				SELECT {PcLawField<UserLogin>.AccessNumber},
					{PcLawField<UserLogin>.UserLogin},
					{PcLawField<UserLogin>.FullName},
					{PcLawField<UserLogin>.Disabled},
					{PcLawField<UserLogin>.EmailAddress},
					{PcLawField<UserLogin>.UserAccessNumber}
				FROM {PcLawTable.UsersLogin}";

			// Parser reads each row by these same field names, so the select list and Parser must
			// change together.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		/// <inheritdoc />
		public override String ToString()
		{
			// The output follows the compiler's record format, "UserLogin { ... }", with a space
			// before the brace only when members were printed.
			var builder = new StringBuilder();
			builder.Append("UserLogin {");
			if (PrintMembers(builder))
			{ builder.Append(' '); }
			builder.Append('}');
			return builder.ToString();
		}

		/// <inheritdoc />
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// The separator is added only after base members, so the text never opens with a
			// comma.
			if (base.PrintMembers(builder))
			{ builder.Append(", "); }
			builder.Append(nameof(Username));
			builder.Append(" = ");
			builder.Append(Username);
			builder.Append(", ");
			builder.Append(nameof(EmailAddress));
			builder.Append(" = ");
			builder.Append(EmailAddress);
			builder.Append(", ");
			builder.Append(nameof(IsEnabled));
			builder.Append(" = ");
			builder.Append(IsEnabled.ToString());
			builder.Append(", ");
			builder.Append(nameof(FullName));
			builder.Append(" = ");
			builder.Append(FullName);
			builder.Append(", ");
			builder.Append(nameof(UserId));
			builder.Append(" = ");
			// UserId is nullable. ToString on a null Int64? returns an empty string, so an
			// unlinked login prints "UserId = " with nothing after it.
			builder.Append(UserId.ToString());
			return true;
		}
	}
}
