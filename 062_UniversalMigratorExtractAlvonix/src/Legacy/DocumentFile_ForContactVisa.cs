/*
 * Reads contact visa documents from a legacy database and turns each parsed row into a
 * DocumentFile_ForContactVisa record. ListAsync passes the Parser and a query to
 * LegacyParser.ListAsync, and the Parser fills the shared DocumentFile fields as well as the visa
 * details. Visa files get no parent folder and no sender.
 */
namespace UniversalMigrator.Extract.Alvonix.Legacy;

using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using v = a.cl;

internal record DocumentFile_ForContactVisa : DocumentFile
{
	public required long ContactId { get; init; }
	public required string? Number { get; init; }
	/// <summary>
	/// The issue date is kept both as a parsed DateTime and as raw text, in Issued_Text.
	/// </summary>
	public required DateTime? Issued_At { get; init; }
	public required string? Issued_Text { get; init; }
	public required string? Issued_By_Consulate { get; init; }
	public required string? Type { get; init; }
	public required string? Status { get; init; }
	/// <summary>
	/// The expiry date is also stored in two forms, like the issue date.
	/// </summary>
	public required DateTime? Expires_At { get; init; }
	public required string? Expires_Text { get; init; }

    /// <summary>
    /// Returns the base builder unchanged, so the visa fields are left out of the debugger display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
				return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Every optional string is parsed with ParseNullForDefault set to true. CustomName is the one
	/// field not read through Context.
	/// </summary>
	static DocumentFile_ForContactVisa Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(v.aol()),
			
			ParentFolderId = null,

			FileStorageLocationId = Context.FileStorageLocationId(v.amv()),

			DocumentSenderId = null,

			MimeType = Context.FileType(v.amx()),

			CustomName = v.acc(),

			FileName = Context.FileName(v.amy()),

			FileContent = Context.FileContent(v.amz()),

			Created_At = Context.FileUploadDate(v.ana()),

			ContactId = Context.ClientId(v.abs()),

			Number = Context.TryParseString(v.akh(), ParseNullForDefault: true),

			Issued_At = Context.TryParseDateTime(v.anx()).DefaultIsNull(),

			Issued_Text = Context.TryParseString(v.any(), ParseNullForDefault: true),

			Issued_By_Consulate = Context.TryParseString(v.aom(), ParseNullForDefault: true),

			Type = Context.TryParseString(v.aon(), ParseNullForDefault: true),

			Status = Context.TryParseString(v.aoo(), ParseNullForDefault: true),

			Expires_At = Context.TryParseDateTime(v.anj()).DefaultIsNull(),

			Expires_Text = Context.TryParseString(v.ank(), ParseNullForDefault: true),


		};

	/// <summary>
	/// Passes Parser, the query and the token to LegacyParser.ListAsync and returns its stream as
	/// it is.
	/// </summary>
	public static IAsyncEnumerable<DocumentFile_ForContactVisa> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser
			.ListAsync
					(
					ConnectionString: ConnectionString,
					ConnectionType: ConnectionType,
					Parser: Parser,
					Query: v.aop(),
					Token: Token
					);
}
