/*
 * Defines the contact record read from a legacy data source and the code that fills it. ListAsync
 * hands the statement from В.PrefixContacts, the connection settings and the static Parser
 * delegate to LegacyParser.ListAsync, and returns the resulting asynchronous sequence of Contact
 * records unchanged. Parser reads one DataReaderParserContext and copies each keyed value into the
 * matching init-only property. It also gathers twenty numbered register values into Custom_Values.
 * Every property is marked required, so the object initializer in Parser must set each one for the
 * code to compile, and the properties cannot be reassigned after construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// Таблица контактов
/// </summary>
internal record Contact : LegacyRecord<string>
{
	/// <summary>
	/// Holds the same value as Id, because Parser assigns the record id to both. The value keyed by
	/// В.ReferenceCode goes into Category instead.
	/// </summary>
	public required string ReferenceCode { get; init; }

	/// <summary>
	/// Filled from В.RelatedRecordID. Like the other ContactId properties below, it stores the
	/// referenced value as a plain string, and Parser does not look up the referenced contact.
	/// </summary>
	public required string ParentContactId { get; init; }

	public required string Name_Full { get; init; }

	public required string Name_Prefix { get; init; }

	public required string Name_First { get; init; }

	public required string Name_Middle { get; init; }

	public required string Name_Last { get; init; }

	/// <summary>
	/// Unlike Custom_Aba, this flag is taken from TryParseBool without DefaultIsNull, and it is
	/// stored as a non-nullable bool.
	/// </summary>
	public required bool Type_IsPerson { get; init; }

	public required string Title { get; init; }

	/// <summary>
	/// Each DateTime? property in this record is filled by TryParseDateTime followed by OldIsNull,
	/// so null is a value callers must handle.
	/// </summary>
	public required DateTime? OpenDate { get; init; }

	public required string Category { get; init; }

	/// <summary>
	/// Phone_Home, Phone_Mobile and the physical and postal address lines come from generically
	/// named keys such as В.VarChar11, В.VarChar23 and В.VarChar3 through В.VarChar8. Parser holds
	/// the mapping from those keys to these properties.
	/// </summary>
	public required string Phone_Home { get; init; }

	public required string Phone_Work { get; init; }

	public required string Phone_Fax { get; init; }

	public required string Phone_Mobile { get; init; }

	public required string Email { get; init; }

	public required string Address_Physical_Line1 { get; init; }

	public required string Address_Physical_Line2 { get; init; }

	public required string Address_Physical_City { get; init; }

	public required string Address_Physical_Region { get; init; }

	public required string Address_Physical_PostalCode { get; init; }

	public required string Address_Physical_Country { get; init; }

	public required string Address_Postal_AttentionTo { get; init; }

	public required string Address_Postal_Line1 { get; init; }

	public required string Address_Postal_Line2 { get; init; }

	public required string Address_Postal_Line3 { get; init; }

	public required string Address_Postal_Line4 { get; init; }

	/// <summary>
	/// Keys run from 1 to 20, and all of them are present after Parser runs, although any value may
	/// be null. Key 7, for example, holds the value read under В.RegisterPrefix followed by "7".
	/// </summary>
	public required ImmutableDictionary<long, string?> Custom_Values { get; init; }

	public required string Custom_ReferredBy_ContactId { get; init; }

	public required string Custom_Acn { get; init; }

	public required string Custom_Abn { get; init; }

	public required string Custom_DX { get; init; }

	public required string Custom_TaxNumber { get; init; }

	/// <summary>
	/// Custom_Drawer, Custom_Bank and Custom_Branch come from В.Acct_Name, В.DomicileBankName and
	/// В.BSB_Number. These are a separate set from Custom_Account_Name, Custom_Bsb and
	/// Custom_Account, which come from the В.ClientBank keys.
	/// </summary>
	public required string Custom_Drawer { get; init; }

	public required string Custom_Bank { get; init; }

	public required string Custom_Branch { get; init; }

	public required string Custom_Occupation_Sector { get; init; }

	public required string Custom_Introduced_By_ContactId { get; init; }

	public required string Custom_Packet_Number { get; init; }

	public required string Custom_Will_Location { get; init; }

	public required string Custom_Accountant { get; init; }

	public required string Custom_Account_Name { get; init; }

	public required string Custom_Insurer { get; init; }

	public required string Custom_Insurer_Name { get; init; }

	public required string Custom_Credit_Ok { get; init; }

	public required string Custom_Spouse_Name { get; init; }

	public required string Custom_Spouse_Interests { get; init; }

	public required string Custom_Spouse_Occupation { get; init; }

	public required string Custom_Spouse_TaxNumber { get; init; }

	public required string Custom_Occ_Code { get; init; }

	public required string Custom_Business_Kit { get; init; }

	public required string Custom_Newsletter { get; init; }

	public required string Custom_EmploymentCode { get; init; }

	public required string Custom_Bsb { get; init; }

	public required string Custom_Account { get; init; }

	public required string Custom_Gender { get; init; }

	public required string Custom_Occupation { get; init; }

	public required string Custom_Relation { get; init; }

	public required string Custom_LawyerCode { get; init; }

	public required string Custom_Birth_Place { get; init; }

	public required string Custom_Death_Place { get; init; }

	public required string Custom_DirectorsId { get; init; }

	public required string Custom_PoA_Location { get; init; }

	/// <summary>
	/// Nullable, unlike Type_IsPerson, because Parser passes the TryParseBool result through
	/// DefaultIsNull before storing it.
	/// </summary>
	public required bool? Custom_Aba { get; init; }

	public required DateTime? Custom_Birth_Date { get; init; }

	public required DateTime? Custom_Introduced_At { get; init; }

	public required DateTime? Custom_Packet_Updated_At { get; init; }

	public required DateTime? Custom_Will_Updated_At { get; init; }

	public required DateTime? Custom_PoA_Updated_At { get; init; }

	public required DateTime? Custom_Identity_Verified_At { get; init; }

	public required DateTime? Custom_Death_Date { get; init; }

	public required DateTime? Custom_Spouse_Poa_Date { get; init; }

	public required DateTime? Custom_Spouse_DoB { get; init; }

	public required string Employer_ContactId { get; init; }

	public required string Note_Main { get; init; }

	public required string Note_Payment { get; init; }


	/// <summary>
	/// Extends the base debugger display by appending Name_Full to the builder's data, so the base
	/// output comes first and the full name follows it.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name_Full);


	/// <summary>
	/// Парсер
	/// </summary>
	/// <param name="Context">Контекст</param>
	private static Contact Parser(DataReaderParserContext Context)
	{
		// The record id is read once and reused for both Id and ReferenceCode.
		var id = Context.TryParseString(В.RecordID, true);
		// Collected in a mutable dictionary first, then copied into a new immutable dictionary for
		// Custom_Values, so later writes to register cannot reach the record.
		var register = new Dictionary<long, string?>();
		// The inclusive bounds give exactly twenty entries, keys 1 through 20. Writing through the
		// indexer keeps a null read as a null value rather than skipping the key.
		for (var i = 1; i <= 20; i++)
			register[i] = Context.TryParseString($"{В.RegisterPrefix}{i}", true);
		// Because every property is required, any property added to Contact also needs an
		// assignment here, or the build fails. Several keys differ from the property names, for
		// example Name_Prefix from В.isPerson_Title and Title from В.isPerson_Label.
		return new Contact
		{
			Id = id,
			ReferenceCode = id,
			Category = Context.TryParseString(В.ReferenceCode, true),
			ParentContactId = Context.TryParseString(В.RelatedRecordID, true),
			Name_Full = Context.TryParseString(В.Name, true),
			Name_Prefix = Context.TryParseString(В.isPerson_Title, true),
			Name_First = Context.TryParseString(В.isPerson_FirstTwoNames, true),
			Name_Middle = Context.TryParseString(В.isPerson_ThirdNames, true),
			Name_Last = Context.TryParseString(В.isPerson_Surname, true),
			Type_IsPerson = Context.TryParseBool(В.isPerson),
			Title = Context.TryParseString(В.isPerson_Label, true),
			OpenDate = Context.TryParseDateTime(В.DateEntered).OldIsNull(),
			Phone_Home = Context.TryParseString(В.VarChar11, true),
			Phone_Work = Context.TryParseString(В.Phone, true),
			Phone_Fax = Context.TryParseString(В.Fax, true),
			Phone_Mobile = Context.TryParseString(В.VarChar23, true),
			Email = Context.TryParseString(В.Email, true),
			Address_Physical_Line1 = Context.TryParseString(В.VarChar3, true),
			Address_Physical_Line2 = Context.TryParseString(В.VarChar4, true),
			Address_Physical_City = Context.TryParseString(В.VarChar5, true),
			Address_Physical_Region = Context.TryParseString(В.VarChar6, true),
			Address_Physical_PostalCode = Context.TryParseString(В.VarChar7, true),
			Address_Physical_Country = Context.TryParseString(В.VarChar8, true),
			Address_Postal_AttentionTo = Context.TryParseString(В.VarChar143, true),
			Address_Postal_Line1 = Context.TryParseString(В.VarChar31, true),
			Address_Postal_Line2 = Context.TryParseString(В.VarChar32, true),
			Address_Postal_Line3 = Context.TryParseString(В.VarChar33, true),
			Address_Postal_Line4 = Context.TryParseString(В.VarChar34, true),
			Custom_Values = register.ToImmutableDictionary(),
			Custom_ReferredBy_ContactId = Context.TryParseString(В.ReferredBy, true),
			Custom_Acn = Context.TryParseString(В.ClientACN, true),
			Custom_Abn = Context.TryParseString(В.ClientABN, true),
			Custom_TaxNumber = Context.TryParseString(В.ClientTFN, true),
			Custom_Drawer = Context.TryParseString(В.Acct_Name, true),
			Custom_Bank = Context.TryParseString(В.DomicileBankName, true),
			Custom_Branch = Context.TryParseString(В.BSB_Number, true),
			Custom_Occupation_Sector = Context.TryParseString(В.ClientOccupationSector, true),
			Custom_Introduced_By_ContactId = Context.TryParseString(В.Introducer, true),
			Custom_Packet_Number = Context.TryParseString(В.PacketNumber, true),
			Custom_Packet_Updated_At = Context.TryParseDateTime(В.PacketDate).OldIsNull(),
			Custom_Will_Location = Context.TryParseString(В.WillLocation, true),
			Custom_Accountant = Context.TryParseString(В.Accountant, true),
			Custom_Account_Name = Context.TryParseString(В.ClientBank_AccountName, true),
			Custom_Insurer = Context.TryParseString(В.Insurer, true),
			Custom_Insurer_Name = Context.TryParseString(В.InsurerName, true),
			Custom_Credit_Ok = Context.TryParseString(В.CreditOK, true),
			Custom_Spouse_Name = Context.TryParseString(В.Spouse, true),
			Custom_Spouse_Interests = Context.TryParseString(В.SpouseInterests, true),
			Custom_Spouse_Occupation = Context.TryParseString(В.SpouseOccupation, true),
			Custom_Spouse_TaxNumber = Context.TryParseString(В.SpouseTaxNo, true),
			Custom_Occ_Code = Context.TryParseString(В.OccCode, true),
			Custom_Business_Kit = Context.TryParseString(В.BusinessKitMade, true),
			Custom_Newsletter = Context.TryParseString(В.WantsNewsLetter, true),
			Custom_EmploymentCode = Context.TryParseString(В.EmploymentCode, true),
			Custom_DX = Context.TryParseString(В.DX, true),
			Custom_Bsb = Context.TryParseString(В.ClientBank_BSB_No, true),
			Custom_Account = Context.TryParseString(В.ClientBank_AccountNo, true),
			Custom_Aba = Context.TryParseBool(В.ClientBank_IsABA).DefaultIsNull(),
			Custom_Gender = Context.TryParseString(В.Gender, true),
			Custom_Occupation = Context.TryParseString(В.Occupation, true),
			Custom_Relation = Context.TryParseString(В.Linked_Relation, true),
			Custom_LawyerCode = Context.TryParseString(В.LawyerCode, true),
			Custom_Death_Place = Context.TryParseString(В.DeathPlace, true),
			Custom_DirectorsId = Context.TryParseString(В.DirectorsID, true),
			Custom_Birth_Place = Context.TryParseString(В.BirthPlace, true),
			Custom_PoA_Location = Context.TryParseString(В.PoALocation, true),
			Custom_Introduced_At = Context.TryParseDateTime(В.IntroducedDate).OldIsNull(),
			Custom_Birth_Date = Context.TryParseDateTime(В.BirthDate).OldIsNull(),
			Custom_Will_Updated_At = Context.TryParseDateTime(В.WillDate).OldIsNull(),
			Custom_PoA_Updated_At = Context.TryParseDateTime(В.PoADate).OldIsNull(),
			Custom_Spouse_Poa_Date = Context.TryParseDateTime(В.Spouse_PoADate).OldIsNull(),
			Custom_Identity_Verified_At = Context.TryParseDateTime(В.IDCarriedOut).OldIsNull(),
			Custom_Death_Date = Context.TryParseDateTime(В.DeathDate).OldIsNull(),
			Custom_Spouse_DoB = Context.TryParseDateTime(В.SpouseDOB).OldIsNull(),
			Employer_ContactId = Context.TryParseString(В.Employer, true),
			Note_Payment = Context.TryParseString(В.PaymentNotes, true),
			Note_Main = Context.TryParseString(В.NotepadText, true)
		};
	}

	/// <summary>
	/// Выборка записей
	/// </summary>
	/// <param name="ConnectionString">Строка подключения к БД с данными</param>
	/// <param name="ConnectionType">Тип подключения к БД с данными</param>
	/// <param name="Token">Токен отмены операции</param>
	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The statement comes from В.PrefixContacts, and this method passes it on unchanged.
		var statement = В.PrefixContacts;
		// Parser is passed as a method group, so LegacyParser decides when and how often it runs.
		// The returned sequence is handed back without being enumerated here, and Token is
		// forwarded unchanged, defaulting to none.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, statement, Token);
	}
}
