/*
 * Reads user rows from a legacy database into immutable User records for the migrator. ListAsync
 * hands LegacyParser the connection details, a query text and the private Parser, which maps the
 * columns of each parser context onto the record's required properties. Column names mostly come
 * from nameof on each property, so renaming a property also changes the column it reads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record User : LegacyRecord<long>
	{
		public required Guid Guid { get; init; }

		public required Int64? ContactId { get; init; }

		/// <summary>
		/// Gets the office identifier.
		/// </summary>
		public required String? OfficeId { get; init; }

		/// <summary>
		/// Gets the department identifier.
		/// </summary>
		public required String? DepartmentId { get; init; }

		/// <summary>
		/// Gets the professional identifier.
		/// </summary>
		public required String? ProfId { get; init; }

		/// <summary>
		/// Filled from the INACTIVE column with its Y/N value negated, so a row marked inactive
		/// gives false here.
		/// </summary>
		public required Boolean IsActive { get; init; }

		public required String? ReferenceCode { get; init; }

		public required String? DisplayName { get; init; }
		public required String? Title { get; init; }

		/// <summary>
		/// Gets the login.
		/// </summary>
		public required String? Login { get; init; }
		public required String? Phone { get; init; }
		public required String? Fax { get; init; }
		public required String? Email { get; init; }

		public required DateTime? Created_At { get; init; }
		public required DateTime? Updated_At { get; init; }

		/// <summary>
		/// Keeps the base record's debugger text, then adds DisplayName to its data part and Email
		/// to its postfix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(DisplayName)
				.Postfix.Add(Email);

		/// <summary>
		/// Every string column is read with the flag set to true, and ContactId goes through
		/// ZeroIsNull. Updated_At comes from the LAST_MODIFIED column through Last_Modified, while
		/// Created_At reads its own Created_At column through OldIsNull.
		/// </summary>
		static User Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.TryParseLong(nameof(Id)),
				Guid = Context.TryParseGuid(nameof(Guid)),
				ContactId = Context.TryParseLong(nameof(ContactId)).ZeroIsNull(),
				OfficeId = Context.TryParseString(nameof(OfficeId), true),
				DepartmentId = Context.TryParseString(nameof(DepartmentId), true),
				ProfId = Context.TryParseString(nameof(ProfId), true),
				IsActive = Context.IsNotInactive(),
				DisplayName = Context.TryParseString(nameof(DisplayName), true),
				ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
				Title = Context.TryParseString(nameof(Title), true),
				Phone = Context.TryParseString(nameof(Phone), true),
				Login = Context.TryParseString(nameof(Login), true),
				Email = Context.TryParseString(nameof(Email), true),
				Fax = Context.TryParseString(nameof(Fax), true),
				Created_At = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
				Updated_At = Context.Last_Modified()
			};

		/// <summary>
		/// The query text joins Contact to AspNetUser on Contact_Id, and its where part lists names
		/// for LegacyParser to interpret.
		/// </summary>
		public static IAsyncEnumerable<User> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
			=> LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, @"""Contact"" --where>{ContactId};Legacy;BillingContact;Client;IsActive --join>""AspNetUser"" on ""Contact"".""Contact_Id"" = ""AspNetUser"".""Contact_Id"";Guid", Token);
	}
}
