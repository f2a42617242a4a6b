/*
 * Reads every row of the legacy legal matter table and turns each one into an immutable Matter
 * record. ListAsync passes a fixed SQL query, the caller's connection details and the private
 * Parser to LegacyParser, which returns the records as an async stream. Parser maps each source
 * column onto a property, and every date passes through OldIsNull. The record's debugger display
 * adds the reference code after what the base record shows.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record Matter : LegacyRecord<long>
{
	/// <summary>
	/// Adds ReferenceCode to the base display's postfix, so a matter shows its reference code
	/// beside whatever the base record already displays.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(ReferenceCode);

	/// <summary>
	/// Every property is required and init-only, so the object initializer in Parser must set each
	/// one or the code does not compile. Any new property needs a matching column mapping there.
	/// </summary>
	public required long Client_Id { get; init; }
	public required string? ReferenceCode { get; init; }
	public required string? ReceiptNum { get; init; }
	public required bool IsActive { get; init; }
	public required string? Subject { get; init; }
	public required DateOnly? DateOpened { get; init; }
	public required DateOnly? DateClosed { get; init; }
	public required string? Note { get; init; }
	public required string? Note_Private { get; init; }
	public required long RelatedContact_Petitioner_ClientId { get; init; }
	public required long RelatedContact_Sponser_ClientId { get; init; }
	public required long RelatedContact_CoSponsor_ClientId { get; init; }
	public required long RelatedContact_Signor_ClientId { get; init; }
	public required long RelatedContact_Partner_ContactId { get; init; }
	public required long ParticipatingUser_ResponsibleAttorney_UserId { get; init; }
	public required long ParticipatingUser_CaseManager_UserId { get; init; }
	public required DateOnly? CustomField_NextAnniversary { get; init; }
	public required DateOnly? CustomField_ReceiptDate { get; init; }
	public required DateOnly? CustomField_WelcomeSent { get; init; }
	public required DateOnly? CustomField_QuestDate { get; init; }
	public required DateOnly? CustomField_RfeReceived { get; init; }
	public required DateOnly? CustomField_AppFiled { get; init; }
	public required DateOnly? CustomField_AppGranted { get; init; }
	public required DateOnly? CustomField_FinalActionDate { get; init; }
	public required DateOnly? CustomField_DocsReceived { get; init; }
	public required long CustomField_Process_Id { get; init; }
	public required DateTime? DateCreated { get; init; }
	public required long CreatedBy_UserId { get; init; }
	public required DateTime? DateUpdated { get; init; }

	/// <summary>
	/// Builds one Matter from the current reader row by column name. Id belongs to the base record
	/// type and is filled from HSLM_ID here.
	/// </summary>
	private static Matter Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("HSLM_ID"),
		Client_Id = Context.TryParseLong("HSC_ID"),
		CreatedBy_UserId = Context.TryParseLong("HSLM_REP"),
		ReferenceCode = Context.TryParseString("HSLM_REF"),
		Subject = Context.TryParseString("HSLM_REF"),
		ReceiptNum = Context.TryParseString("HSLM_TARGET"),
		IsActive = Context.TryParseDateOnly("HSLM_CLOSE").OldIsNull() is null,
		DateOpened = Context.TryParseDateOnly("HSLM_OPEN").OldIsNull(),
		DateClosed = Context.TryParseDateOnly("HSLM_CLOSE").OldIsNull(),
		DateCreated = Context.TryParseDateTime("HSLM_ENTDATE", "HSLM_ENTTIME").OldIsNull(),
		DateUpdated = Context.TryParseDateTime("HSLM_CHDATE", "HSLM_CHTIME").OldIsNull(),
		Note = Context.TryParseString("HSLM_NOTES"),
		Note_Private = Context.TryParseString("HSLM_NOTES2"),
		RelatedContact_Petitioner_ClientId = Context.TryParseLong("HSLM_TYPE"),
		RelatedContact_Sponser_ClientId = Context.TryParseLong("HSLM_ENTITY"),
		RelatedContact_CoSponsor_ClientId = Context.TryParseLong("HSLM_ENTITY2"),
		RelatedContact_Signor_ClientId = Context.TryParseLong("HSLM_SOURCE"),
		RelatedContact_Partner_ContactId = Context.TryParseLong("HSLM_JUD2"),
		ParticipatingUser_ResponsibleAttorney_UserId = Context.TryParseLong("HSLM_EMPLOYEE"),
		ParticipatingUser_CaseManager_UserId = Context.TryParseLong("HSLM_ASSIGNATTY"),
		CustomField_Process_Id = Context.TryParseLong("HSLM_CLASS"),
		CustomField_NextAnniversary = Context.TryParseDateOnly("HSLM_SCADATE").OldIsNull(),
		CustomField_ReceiptDate = Context.TryParseDateOnly("HSLM_FILEDATE1").OldIsNull(),
		CustomField_WelcomeSent = Context.TryParseDateOnly("HSLM_FILEDATE2").OldIsNull(),
		CustomField_QuestDate = Context.TryParseDateOnly("HSLM_FILEDATE3").OldIsNull(),
		CustomField_RfeReceived = Context.TryParseDateOnly("HSLM_FILEDATE4").OldIsNull(),
		CustomField_AppFiled = Context.TryParseDateOnly("HSLM_FILEDATE5").OldIsNull(),
		CustomField_AppGranted = Context.TryParseDateOnly("HSLM_FILEDATE6").OldIsNull(),
		CustomField_FinalActionDate = Context.TryParseDateOnly("HSLM_FILEDATE7").OldIsNull(),
		CustomField_DocsReceived = Context.TryParseDateOnly("HSLM_FILEDATE8").OldIsNull(),
	};
	/// <summary>
	/// Runs the query through LegacyParser, with Parser as the row mapper. ORDER BY HSLM_ID yields
	/// matters in ascending id order. The token is passed through so the caller can cancel the
	/// listing.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, "SELECT * FROM [Dat_Legal Matter] ORDER BY HSLM_ID", Token);
}
