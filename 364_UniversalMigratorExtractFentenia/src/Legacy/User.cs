using Functional;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static System.IEnumerableExtensions;
using static UniversalMigrator.Extract.FenteniaCloud.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy
{
	/// <summary>
	/// Represents a row in the [User] table.
	/// </summary>
	/// <remarks>
	/// Based on [OutLawUser] [FenteniaProdRO].[dbo].[OutLawUser].
	/// </remarks>
	internal record User :
		BaseRecord
	{
		/// <summary>
		/// The name of the employee;
		/// for an independent "Employee" that record may not actually be an employee at all.
		/// </summary>
		/// <remarks>
		/// Based on [OutLawUser]:[Name].
		/// </remarks>
		public required string UserName { get; init; }
		/// <summary>
		/// For an independent "Employee", the first name;
		/// </summary>
		/// <remarks>
		/// Based on [OutLawUser]:[FirstName].
		/// </remarks>
		public required string FirstName { get; init; }
		/// <summary>
		/// For an independent "Employee", the middle name;
		/// </summary>
		/// <remarks>
		/// Based on [OutLawUser]:[MiddleName].
		/// </remarks>
		public required string MiddleName { get; init; }
		/// <summary>
		/// For an independent "Employee", the last name;
		/// </summary>
		/// <remarks>
		/// Based on [OutLawUser]:[LastName].
		/// </remarks>
		public required string LastName { get; init; }
		/// <summary>
		/// For an independent "Employee", the email address;
		/// </summary>
		/// <remarks>
		/// Based on [OutLawUser]:[Email].
		/// </remarks>
		public required string Email { get; init; }
		/// <summary>
		/// The time zone effective for the employee.
		/// </summary>
		/// <remarks>
		/// Based on [OutLawUser]:[TimeZone].
		/// </remarks>
		public required string TimeZone { get; init; }
		/// <summary>
		/// The office the employee is located (directly) within.
		/// </summary>
		/// <seealso cref="Office.Id"/>
		public required Guid? OfficeId { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([FirstName, LastName,]);

		/// <summary>
		/// DisplayName and DisplayText are set to empty strings instead of being read from columns,
		/// because they are required members and are not taken from this table. A row whose
		/// Identifier parses to the default Guid is dropped later by WhereIsNotDefault.
		/// </summary>
		private static User Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(),
				Created_At_Utc = Context.Created_At(),
				Updated_At_Utc = Context.Updated_At(),
				Created_By = Context.Created_By(),
				Updated_By = Context.Updated_By(),
				// user fields
				UserName = Context.TryParseString("Name"),
				OfficeId = Context.ForeignKey("OfficeOutlookItemProxyIdentifier"),
				FirstName = Context.TryParseString("FirstName"),
				MiddleName = Context.TryParseString("MiddleName"),
				LastName = Context.TryParseString("LastName"),
				Email = Context.TryParseString("Email"),
				TimeZone = Context.TryParseString("TimeZone"),
				DisplayName = "",
				DisplayText = "",
			};

		/// <summary>
		/// Selects records from the database.
		/// </summary>
		public static IAsyncEnumerable<User> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default
			)
			=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
@"
SELECT *
  FROM [FenteniaProdRO].[dbo].[OutLawUser];
",
				Token)
				.WhereIsNotDefault();

		#region Operators

		/// <inheritdoc/>
		public override string ToString()
		{
			// Builds the same "User { members }" layout as the other legacy records, with the
			// trailing space only when members were written.
			var Builder = new StringBuilder();

			Builder.Append(nameof(User));
			Builder.Append(" { ");

			if (this.PrintMembers(Builder))
				Builder.Append(' ');

			Builder.Append('}');

			return Builder.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// The comma is written only when the base record wrote members, so the output never
			// starts with a stray separator.
			if (base.PrintMembers(builder))
				builder.Append(", ");

			// The string members are appended directly, so a null value prints as nothing instead
			// of throwing.
			builder.Append($"{nameof(UserName)} = ");
			builder.Append(this.UserName);
			builder.Append($", {nameof(FirstName)} = ");
			builder.Append(this.FirstName);
			builder.Append($", {nameof(MiddleName)} = ");
			builder.Append(this.MiddleName);
			builder.Append($", {nameof(LastName)} = ");
			builder.Append(this.LastName);
			builder.Append($", {nameof(Email)} = ");
			builder.Append(this.Email);
			builder.Append($", {nameof(TimeZone)} = ");
			builder.Append(this.TimeZone);
			builder.Append($", {nameof(OfficeId)} = ");
			// OfficeId prints as empty when no office is linked, because ForeignKey maps the
			// default Guid to null.
			builder.Append(this.OfficeId.ToString());

			// Always true, because UserName is always written.
			return true;
		}


		#endregion

		#region Copy Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public User()
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		[SetsRequiredMembers]
		protected User(User original)
			: base(original)
		{
			// This copy constructor backs `with`. Any property added to User must also be copied
			// here, or `with` copies lose it.
			this.UserName = original.UserName;
			this.FirstName = original.FirstName;
			this.MiddleName = original.MiddleName;
			this.LastName = original.LastName;
			this.Email = original.Email;
			this.TimeZone = original.TimeZone;

			this.OfficeId = original.OfficeId;
		}
		#endregion
	}
}
