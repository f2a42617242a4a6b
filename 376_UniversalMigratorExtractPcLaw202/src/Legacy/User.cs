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
	/// The Users table contains the users who have access to the PCLaw application.
	/// Each User has a unique User Access number. All information in regard to a user
	/// can be set up in either the Users or User Logins tables.
	/// </summary>
	[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
	internal record User : LegacyRecord<Int64>
	{
		/// <summary>
		/// The type of entity this user is
		/// </summary>
		public required UserType Type { get; init; }
		
		/// <summary>
		/// The reference code for this user
		/// </summary>
		public required String DisplayCode { get; init; }
		
		/// <summary>
		/// User's initials
		/// </summary>
		public required String Initials { get; init; }

		/// <summary>
		/// User's name
		/// </summary>
		public required String Name { get; init; }

		/// <summary>
		/// Status of the user
		/// </summary>
		public required Boolean IsActive { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name).Status.IsEnabled(IsActive);

		/* ========================================================
		 * SQL-related
		 */
		
		/// <summary>A static <see cref="DataReaderParserFactory{TOut,TContext}"/> used to convert SQL records into .NET records, asynchronously</summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/> that provides information from the SQL database</param>
		/// <returns >An initialized <see cref="User"/></returns>
		private static User Parser(DataReaderParserContext Context) =>
			new User
			{
				Id = Context.TryParseLong(PcLawField<User>.AccessNumber),
				Type = Context.TryParseLong(PcLawField<User>.Type) switch
				{
					10 => UserType.SeniorPartner,
					20 => UserType.Partner,
					30 => UserType.JuniorPartner,
					40 => UserType.Associate,
					50 => UserType.Paralegal,
					60 => UserType.TimeKeeper,
					70 => UserType.LawClerk,
					80 => UserType.Student,
					_ => UserType.Unknown,
				},
				DisplayCode = Context.TryParseString(PcLawField<User>.DisplayCode, TrimWhitespace:true),
				Initials = Context.TryParseString(PcLawField<User>.Initials, TrimWhitespace:true),
				Name = Context.TryParseString(PcLawField<User>.Name, TrimWhitespace:true)
					.Replace("  ", " ", StringComparison.InvariantCultureIgnoreCase).TrimSafe(),
				IsActive = !Context.TryParseBool(PcLawField<User>.Inactive),
			};

		/// <summary>
		/// Asynchronously list the users in SQL and convert them to
		/// legacy records
		/// </summary>
		/// <param name="ConnectionString">The connection string to use for the database</param>
		/// <param name="ConnectionType">The type of connection string to interpret it as</param>
		/// <param name="Token">The optional cancellation token to use in order to cancel this operation early</param>
		/// <returns>An asynchronous <see cref="IAsyncEnumerable{TItem}"/> of <see cref="User"/> objects</returns>
		public static IAsyncEnumerable<User> ListAsync(
			String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Parser maps the type column's codes 10 to 80 onto named user types, and any other
			// code becomes Unknown. The Inactive column is flipped into IsActive, so a stored true
			// means the user is not active. In the name, one pass of replacing double spaces turns
			// runs of spaces shorter without always making them single: four spaces become two.
			var sql = $@"
				SELECT {PcLawField<User>.AccessNumber},
					{PcLawField<User>.Type},
					{PcLawField<User>.DisplayCode},
					{PcLawField<User>.Initials},
					{PcLawField<User>.Name},
					{PcLawField<User>.Inactive}
				FROM {PcLawTable.Users}";

			// The columns listed above must keep the same field names Parser reads, or the missing
			// value cannot be parsed for each row.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		/// <inheritdoc />
		public override String ToString()
		{
			// The output matches the compiler's record format, "User { ... }", with a trailing
			// space only when members were printed.
			var builder = new StringBuilder();
			builder.Append("User {");
			if (PrintMembers(builder))
			{ builder.Append(' '); }
			builder.Append('}');
			return builder.ToString();
		}

		/// <inheritdoc />
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// A comma goes in only after base members, so the member list never begins with a
			// separator.
			if (base.PrintMembers(builder))
			{ builder.Append(", "); }
			builder.Append(nameof(Type));
			builder.Append(" = ");
			builder.Append(Type.ToString());
			builder.Append(", ");
			builder.Append(nameof(DisplayCode));
			builder.Append(" = ");
			builder.Append(DisplayCode);
			builder.Append(", ");
			builder.Append(nameof(Initials));
			builder.Append(" = ");
			builder.Append(Initials);
			builder.Append(", ");
			builder.Append(nameof(Name));
			builder.Append(" = ");
			builder.Append(Name);
			builder.Append(", ");
			builder.Append(nameof(IsActive));
			builder.Append(" = ");
			// IsActive is already the inverse of the stored Inactive flag, so this prints the
			// converted value, not the column as stored.
			builder.Append(IsActive.ToString());
			return true;
		}
	}
}
