/*
 * Reads rows of dbo.Bank_Accounts into BankAccount records and turns the Bank_Account_TypeID text
 * into a BankAccountType value along the way. ListAsync pairs a select-all query with the static
 * Parser for LegacyParser.ListAsync, and Parser calls BankAccountTypes.Parse for the type column.
 * ToString and PrintMembers produce the same tagged text layout as the address records.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy
{
	static class BankAccountTypes
	{
		/// <summary>
		/// Matching ignores case by upper-casing with the invariant culture, so "trust" becomes
		/// "TRUST" and maps to Trust. A null Id stays null through the ?. operator and, like any
		/// unlisted text such as "Savings", falls through to Unknown.
		/// </summary>
		public static BankAccountType Parse(String Id)
			=> Id?.ToUpperInvariant() switch
			{
				"OPERATING" => BankAccountType.Operating,

				"TRUST" => BankAccountType.Trust,

				_ => BankAccountType.Unknown,
			};
	}

	record BankAccount : LegacyRecord<String>
	{
		public required String ContactId { get; init; }
		public required String Subject { get; init; }
		public required String Description { get; init; }
		public required String ReferenceCode { get; init; }
		public required BankAccountType BankAccountType { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject, Description);

		/// <summary>
		/// The Id comes from the Bank_Accounts_Id column, not from a name built from the record
		/// type as in the address records.
		/// </summary>
		private static BankAccount Parser(DataReaderParserContext Context)
		{
			var Result = new BankAccount()
			{
				Id = Context.TryParseString("Bank_Accounts_Id"),
				ContactId = Context.TryParseString("Contact_Id"),
				Subject = Context.TryParseString("Subject"),
				Description = Context.TryParseString("Description"),
				ReferenceCode = Context.TryParseString("ReferenceCode"),
				BankAccountType = BankAccountTypes.Parse(Context.TryParseString("Bank_Account_TypeID")),
			};

			return Result;
		}

		public static IAsyncEnumerable<BankAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var Sql
				= """
					Select  * From (
					    Select  *
					    From dbo.Bank_Accounts
					) InitialQuery
				""";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}

		public override String ToString()
		{
			var Builder = new StringBuilder()
				.Append($"{nameof(BankAccount)} {{ ");

			if (PrintMembers(Builder)) Builder.Append(' ');

			return Builder.Append('}').ToString();
		}

		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append($"{nameof(BankAccount)}.{nameof(ContactId)}: {ContactId} ");
			builder.Append($"{nameof(BankAccount)}.{nameof(Subject)}: {Subject} ");
			builder.Append($"{nameof(BankAccount)}.{nameof(Description)}: {Description} ");
			builder.Append($"{nameof(BankAccount)}.{nameof(ReferenceCode)}: {ReferenceCode} ");
			builder.Append($"{nameof(BankAccount)}.{nameof(BankAccountType)}: {BankAccountType}");

			return true;
		}
	}
}
