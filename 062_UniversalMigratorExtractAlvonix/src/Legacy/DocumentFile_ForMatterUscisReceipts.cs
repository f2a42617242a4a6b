/*
 * Models a receipt attached to a matter: a legacy document file plus its number, form, service
 * center, classification and paired date and text values for issue, filing, notice, approval and
 * validity. ListAsync hands the private Parser and the AcRequest select statements to
 * LegacyParser.ListAsync, which returns the records as an async sequence. Parser fills the
 * inherited file fields through the context's file helpers and the receipt fields from AcColumn
 * columns, with ignoreWhiteSpaces set on every string read.
 */
using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record DocumentFile_ForMatterUscisReceipts : DocumentFile
{
	public required Int64 MatterId { get; init; }
	/// <summary>
	/// Declared non-null, but Parser fills it through the null-forgiving operator, which adds no
	/// runtime check, so a null from TryParseString is stored here as it is.
	/// </summary>
	public required String Number { get; init; }
	public required DateTime? Issued_At { get; init; }
	public required String? Issued_Text { get; init; }
	public required String? ServiceCenter { get; init; }
	public required String? Form_Name { get; init; }
	public required String? Form_Desription { get; init; }
	public required String? Classification { get; init; }
	public required DateTime? Filed_At { get; init; }
	public required String? Filed_Text { get; init; }
	public required String? Notice_Type { get; init; }
	public required DateTime? Notice_At { get; init; }
	public required String? Notice_Text { get; init; }
	public required DateTime? Approved_At { get; init; }
	public required String? Approved_Text { get; init; }
	public required DateTime? ValidFrom_Date { get; init; }
	public required String? ValidFrom_Text { get; init; }
	public required DateTime? ValidTill_Date { get; init; }
	public required String? ValidTill_Text { get; init; }
	public required String? Note { get; init; }

	#region Debugger

	/// <summary>
	/// Adds nothing of its own, so the debugger display shows only what the base DocumentFile
	/// builder produces.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	#endregion

	#region Static methods

	private static DocumentFile_ForMatterUscisReceipts Parser(DataReaderParserContext Context)
	{
		// Folder and sender links are set to null, so these files get no parent folder and no
		// sender. Each date column is read with TryParseDateTime and passed to DefaultIsNull with
		// DateTime.MinValue. The columns do not follow the property names one to one: Approved_At
		// comes from ApprTill, Approved_Text from ApprType and ValidFrom_Text from Alien_soc_date.
		return new()
		{
			Id = Context.TryParseLong(AcColumn.__Id),

			ParentFolderId = null,
			FileStorageLocationId = Context.FileStorageLocationId(),
			DocumentSenderId = null,
			MimeType = Context.FileType(),
			CustomName = Context.TryParseString(AcColumn.Filename, ignoreWhiteSpaces: true),
			FileName = Context.FileName(),
			FileContent = Context.FileContent(),
			Created_At = Context.FileUploadDate(),

			MatterId = Context.CaseId(),
			Number = Context.TryParseString(AcColumn.Number, ignoreWhiteSpaces: true)!,
			Issued_At = Context.TryParseDateTime(AcColumn.IssuedAt).DefaultIsNull(DateTime.MinValue),
			Issued_Text = Context.TryParseString(AcColumn.IssuedWhere, ignoreWhiteSpaces: true),
			ServiceCenter = Context.TryParseString(AcColumn.ServiceCenter, ignoreWhiteSpaces: true),
			Form_Name = Context.TryParseString(AcColumn.FormName, ignoreWhiteSpaces: true),
			Form_Desription = Context.TryParseString(AcColumn.FormDesc, ignoreWhiteSpaces: true),
			Classification = Context.TryParseString(AcColumn.Classification, ignoreWhiteSpaces: true),
			Filed_At = Context.TryParseDateTime(AcColumn.RcptDate).DefaultIsNull(DateTime.MinValue),
			Filed_Text = Context.TryParseString(AcColumn.RcptWhere, ignoreWhiteSpaces: true),
			Notice_Type = Context.TryParseString(AcColumn.NoticeType, ignoreWhiteSpaces: true),
			Notice_At = Context.TryParseDateTime(AcColumn.NoticeDate).DefaultIsNull(DateTime.MinValue),
			Notice_Text = Context.TryParseString(AcColumn.NoticeWhere, ignoreWhiteSpaces: true),
			Approved_At = Context.TryParseDateTime(AcColumn.ApprTill).DefaultIsNull(DateTime.MinValue),
			Approved_Text = Context.TryParseString(AcColumn.ApprType, ignoreWhiteSpaces: true),
			ValidFrom_Date = Context.TryParseDateTime(AcColumn.Alien_soc_from).DefaultIsNull(DateTime.MinValue),
			ValidFrom_Text = Context.TryParseString(AcColumn.Alien_soc_date, ignoreWhiteSpaces: true),
			ValidTill_Date = Context.TryParseDateTime(AcColumn.Alien_soc_till).DefaultIsNull(DateTime.MinValue),
			ValidTill_Text = Context.TryParseString(AcColumn.Alien_soc_date_to, ignoreWhiteSpaces: true),
			Note = Context.TryParseString(AcColumn.Note, ignoreWhiteSpaces: true),
		};
	}

	/// <summary>
	/// The connection string and type choose the source database; the token is passed straight
	/// through to LegacyParser.
	/// </summary>
	public static IAsyncEnumerable<DocumentFile_ForMatterUscisReceipts> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// AcRequest supplies the queries whose rows Parser turns into records.
		var SelectStatements = AcRequest.SelectStatements;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectStatements, Token);
	}

	#endregion
}
