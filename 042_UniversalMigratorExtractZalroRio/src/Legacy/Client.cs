/*
 * Reads the rows of the legacy T_Client table and turns each one into an immutable Client record.
 * ListAsync builds one SQL query that renames the table's columns to the record's property names.
 * It hands that query, the connection details and the private Parser to LegacyParser.ListAsync,
 * which returns the records as an async stream. Parser asks the row context for each column by the
 * nameof of the matching property, so each query alias must stay identical to its property name.
 * Text columns are read with trimming, the type number goes through ClientTypes.Parse, and the two
 * id-like numbers go through DefaultIsNull with 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
	/// <summary>
	/// Id is inherited from LegacyRecord&lt;long&gt;. Every other member is a required init-only
	/// property, so an instance can only be built with all of them set, as Parser does in a single
	/// object initializer.
	/// </summary>
	internal record Client : LegacyRecord<long>, IEquatable<Client>
	{
		/// <summary>
		/// Read from the Client_pid column. The parsed long is passed through
		/// DefaultIsNull&lt;long&gt;(0) before it is stored here, so the property is typed as a
		/// nullable long.
		/// </summary>
		public required long? ParentContactId { get; init; }

		/// <summary>
		/// Built by ClientTypes.Parse from the numeric Type_int column rather than read as text.
		/// </summary>
		public required ClientType Type { get; init; }

		/// <summary>
		/// Also the value that GetDebuggerDisplayBuilder adds to the debugger display.
		/// </summary>
		public required string? Name { get; init; }

		public required string? Phone1 { get; init; }
		public required string? Phone2 { get; init; }
		public required string? Fax1 { get; init; }
		public required string? Fax2 { get; init; }
		public required string? Cell { get; init; }
		/// <summary>
		/// Filled from the column Email, which the query renames. Email2 and Email3 keep their
		/// column names.
		/// </summary>
		public required string? Email1 { get; init; }
		public required string? Email2 { get; init; }
		public required string? Email3 { get; init; }
		public required string? Email_Default { get; init; }
		public required string? Social_Skype { get; init; }
		public required string? Website { get; init; }

		public required string? Address1_Street { get; init; }
		public required string? Address1_CEDEX { get; init; }
		public required string? Address1_City { get; init; }
		public required string? Address1_Region { get; init; }
		public required string? Address1_Country { get; init; }
		public required string? Address1_PostalCode { get; init; }

		/// <summary>
		/// The query and Parser both list Address2 Country before Region. The property order here
		/// differs, but each value is requested by its property name.
		/// </summary>
		public required string? Address2_Street { get; init; }
		public required string? Address2_CEDEX { get; init; }
		public required string? Address2_City { get; init; }
		public required string? Address2_Region { get; init; }
		public required string? Address2_Country { get; init; }
		public required string? Address2_PostalCode { get; init; }

		/// <summary>
		/// Filled from the Remark column, which the query renames.
		/// </summary>
		public required string? Note_Remark { get; init; }

		/// <summary>
		/// Filled from SocietyLegalStatus_id. Like ParentContactId, the value is passed through
		/// DefaultIsNull&lt;long&gt;(0).
		/// </summary>
		public required long? CustomContact_MaritalStatus_Id { get; init; }

		/// <summary>
		/// Each BankAccount column of T_Client gets the CustomContact_ prefix in the query. Each of
		/// the three numbered accounts has Account, Label, BIC and IBAN.
		/// </summary>
		public required string? CustomContact_BankAccount1_Account { get; init; }
		public required string? CustomContact_BankAccount1_Label { get; init; }
		public required string? CustomContact_BankAccount1_BIC { get; init; }
		public required string? CustomContact_BankAccount1_IBAN { get; init; }

		public required string? CustomContact_BankAccount2_Account { get; init; }
		public required string? CustomContact_BankAccount2_Label { get; init; }
		public required string? CustomContact_BankAccount2_BIC { get; init; }
		public required string? CustomContact_BankAccount2_IBAN { get; init; }

		public required string? CustomContact_BankAccount3_Account { get; init; }
		public required string? CustomContact_BankAccount3_Label { get; init; }
		public required string? CustomContact_BankAccount3_BIC { get; init; }
		public required string? CustomContact_BankAccount3_IBAN { get; init; }

		/// <summary>
		/// The foreign account is read from only two columns, Account and Label, with no BIC or
		/// IBAN.
		/// </summary>
		public required string? CustomContact_BankAccount_Foreign_Account { get; init; }
		public required string? CustomContact_BankAccount_Foreign_Label { get; init; }

		/// <summary>
		/// These four are filled from HiddenCol_1 to HiddenCol_4, in that order, so changing the
		/// aliases in the query changes which column lands where.
		/// </summary>
		public required string? CustomContact_Unknown_BCE { get; init; }
		public required string? CustomContact_Unknown_RCB { get; init; }
		public required string? CustomContact_Unknown_RCSCity { get; init; }
		public required string? CustomContact_Unknown_TVA { get; init; }

		/// <summary>
		/// Keeps whatever the base builder produces and appends Name to its Data part.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

		/// <summary>
		/// Maps the current row to a Client. The column name passed for each value is nameof the
		/// target property, which matches the aliases in ListAsync. Every text value is requested
		/// with Trim: true. It is private and is used here only as the row callback given to
		/// LegacyParser.
		/// </summary>
		private static Client Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.TryParseLong(nameof(Id)),
				ParentContactId = Context.TryParseLong(nameof(ParentContactId)).DefaultIsNull<long>(0),

				Name = Context.TryParseString(nameof(Name), Trim: true),

				Type = ClientTypes.Parse(Context.TryParseLong(nameof(Type))),

				Phone1 = Context.TryParseString(nameof(Phone1), Trim: true),
				Phone2 = Context.TryParseString(nameof(Phone2), Trim: true),
				Note_Remark = Context.TryParseString(nameof(Note_Remark), Trim: true),
				Fax1 = Context.TryParseString(nameof(Fax1), Trim: true),
				Fax2 = Context.TryParseString(nameof(Fax2), Trim: true),
				Cell = Context.TryParseString(nameof(Cell), Trim: true),
				Email1 = Context.TryParseString(nameof(Email1), Trim: true),
				Email2 = Context.TryParseString(nameof(Email2), Trim: true),
				Email3 = Context.TryParseString(nameof(Email3), Trim: true),
				Email_Default = Context.TryParseString(nameof(Email_Default), Trim: true),
				Social_Skype = Context.TryParseString(nameof(Social_Skype), Trim: true),
				Website = Context.TryParseString(nameof(Website), Trim: true),

				Address1_Street = Context.TryParseString(nameof(Address1_Street), Trim: true),
				Address1_CEDEX = Context.TryParseString(nameof(Address1_CEDEX), Trim: true),
				Address1_City = Context.TryParseString(nameof(Address1_City), Trim: true),
				Address1_Region = Context.TryParseString(nameof(Address1_Region), Trim: true),
				Address1_Country = Context.TryParseString(nameof(Address1_Country), Trim: true),
				Address1_PostalCode = Context.TryParseString(nameof(Address1_PostalCode), Trim: true),

				Address2_Street = Context.TryParseString(nameof(Address2_Street), Trim: true),
				Address2_CEDEX = Context.TryParseString(nameof(Address2_CEDEX), Trim: true),
				Address2_City = Context.TryParseString(nameof(Address2_City), Trim: true),
				Address2_Country = Context.TryParseString(nameof(Address2_Country), Trim: true),
				Address2_Region = Context.TryParseString(nameof(Address2_Region), Trim: true),
				Address2_PostalCode = Context.TryParseString(nameof(Address2_PostalCode), Trim: true),

				CustomContact_MaritalStatus_Id = Context.TryParseLong(nameof(CustomContact_MaritalStatus_Id)).DefaultIsNull<long>(0),
				CustomContact_BankAccount1_Account = Context.TryParseString(nameof(CustomContact_BankAccount1_Account), Trim: true),
				CustomContact_BankAccount1_Label = Context.TryParseString(nameof(CustomContact_BankAccount1_Label), Trim: true),
				CustomContact_BankAccount1_BIC = Context.TryParseString(nameof(CustomContact_BankAccount1_BIC), Trim: true),
				CustomContact_BankAccount1_IBAN = Context.TryParseString(nameof(CustomContact_BankAccount1_IBAN), Trim: true),

				CustomContact_BankAccount2_Account = Context.TryParseString(nameof(CustomContact_BankAccount2_Account), Trim: true),
				CustomContact_BankAccount2_Label = Context.TryParseString(nameof(CustomContact_BankAccount2_Label), Trim: true),
				CustomContact_BankAccount2_BIC = Context.TryParseString(nameof(CustomContact_BankAccount2_BIC), Trim: true),
				CustomContact_BankAccount2_IBAN = Context.TryParseString(nameof(CustomContact_BankAccount2_IBAN), Trim: true),

				CustomContact_BankAccount3_Account = Context.TryParseString(nameof(CustomContact_BankAccount3_Account), Trim: true),
				CustomContact_BankAccount3_Label = Context.TryParseString(nameof(CustomContact_BankAccount3_Label), Trim: true),
				CustomContact_BankAccount3_BIC = Context.TryParseString(nameof(CustomContact_BankAccount3_BIC), Trim: true),
				CustomContact_BankAccount3_IBAN = Context.TryParseString(nameof(CustomContact_BankAccount3_IBAN), Trim: true),

				CustomContact_BankAccount_Foreign_Account = Context.TryParseString(nameof(CustomContact_BankAccount_Foreign_Account), Trim: true),
				CustomContact_BankAccount_Foreign_Label = Context.TryParseString(nameof(CustomContact_BankAccount_Foreign_Label), Trim: true),

				CustomContact_Unknown_BCE = Context.TryParseString(nameof(CustomContact_Unknown_BCE), Trim: true),
				CustomContact_Unknown_RCB = Context.TryParseString(nameof(CustomContact_Unknown_RCB), Trim: true),
				CustomContact_Unknown_RCSCity = Context.TryParseString(nameof(CustomContact_Unknown_RCSCity), Trim: true),
				CustomContact_Unknown_TVA = Context.TryParseString(nameof(CustomContact_Unknown_TVA), Trim: true)
			};

		/// <summary>
		/// Forwards Token unchanged, so a caller can cancel the listing through it. The default
		/// token cannot be cancelled.
		/// </summary>
		public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Has no where clause, so every row of T_Client is selected. A renamed alias must be
			// matched by a renamed property, because Parser looks columns up by property name.
			string query =
			"""
				select
					Client_id as Id,
					Client_pid as ParentContactId,
					Name,
					Type_int as Type,
					Phone1,
					Phone2,
					Remark as Note_Remark,
					Fax1,
					Fax2,
					Cell,
					Email as Email1,
					Email2,
					Email3,
					Email_Default,
					Social_Skype,
					Website,
					Address1_Street,
					Address1_CEDEX,
					Address1_City,
					Address1_Region,
					Address1_Country,
					Address1_PostalCode,
					Address2_Street,
					Address2_CEDEX,
					Address2_City,
					Address2_Country,
					Address2_Region,
					Address2_PostalCode,
					SocietyLegalStatus_id as CustomContact_MaritalStatus_Id,
					BankAccount1_Account as CustomContact_BankAccount1_Account,
					BankAccount1_Label as CustomContact_BankAccount1_Label,
					BankAccount1_BIC as CustomContact_BankAccount1_BIC,
					BankAccount1_IBAN as CustomContact_BankAccount1_IBAN,
					BankAccount2_Account as CustomContact_BankAccount2_Account,
					BankAccount2_Label as CustomContact_BankAccount2_Label,
					BankAccount2_BIC as CustomContact_BankAccount2_BIC,
					BankAccount2_IBAN as CustomContact_BankAccount2_IBAN,
					BankAccount3_Account as CustomContact_BankAccount3_Account,
					BankAccount3_Label as CustomContact_BankAccount3_Label,
					BankAccount3_BIC as CustomContact_BankAccount3_BIC,
					BankAccount3_IBAN as CustomContact_BankAccount3_IBAN,
					BankAccount_Foreign_Account as CustomContact_BankAccount_Foreign_Account,
					BankAccount_Foreign_Label as CustomContact_BankAccount_Foreign_Label,
					HiddenCol_1 as CustomContact_Unknown_BCE,
					HiddenCol_2 as CustomContact_Unknown_RCB,
					HiddenCol_3 as CustomContact_Unknown_RCSCity,
					HiddenCol_4 as CustomContact_Unknown_TVA
				from
					T_Client
				""";

			// Passes the connection settings, the row callback, the query and the token to the
			// shared legacy reader. The result is returned as is, without being wrapped or
			// filtered here.
			return LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType,
							 Parser, query,
							 Token);
		}
	}
}
