/*
 * Lists emails from the legacy LTEmail table as Email records keyed by the numeric email id.
 * ListAsync gives a fixed query and Parser to LegacyParser, which calls Parser for each row;
 * Parser reads fields purely by column position.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProTempus.Legacy;

internal record Email : LegacyRecord<long>
{
	public required string ContactId { get; init; }
	public required string Recipients { get; init; }
	public required DateTime Received_At { get; init; }
	public required string Sender_Email { get; init; }
	public required string Sender_Name { get; init; }
	public required string Recipient { get; init; }
	public required string Subject { get; init; }
	public required string Content_FullPath { get; init; }
	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the subject to the base debugger text so emails can be told apart while debugging.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	/// <summary>
	/// Ordinals 0 to 9 follow the select list in ListAsync, not the order of the record's
	/// properties; for example DateAdded, at position 9, becomes Received_At.
	/// </summary>
	static Email Parser(global::System.Data.DataReaderParserContext Context)
	{
		return new Email
		{
			Id = Context.TryParseLong(0),
			ContactId = Context.TryParseString(1, true),
			Recipient = Context.TryParseString(2, true),
			Recipients = Context.TryParseString(3, true),
			Sender_Name = Context.TryParseString(4, true),
			Sender_Email = Context.TryParseString(5, true),
			Content_FullPath = Context.TryParseString(6, true),
			Subject = Context.TryParseString(7, true),
			Description = Context.TryParseString(8, true),
			Received_At = Context.TryParseDateTime(9),
		};
	}

	public static IAsyncEnumerable<Email> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// No WHERE clause, so every row of LTEmail is read.
		var RawQuery = "select EmailID as Id, ContactID as ContactId, [To] as Recipient, [ToList] as Recipients, Sender as Sender_Name, SenderAlias as Sender_Email, FullPath as Content_FullPath, [Subject] as Subject, Notes as Description, DateAdded as Received_At FROM LTEmail";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, RawQuery, Token);
	}
}
