using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal partial record EmailMessage : LegacyRecord<long>
{
	public required string? Subject { get; init; }

	public required string? MessageHtml { get; init; }

	/// <summary>
	/// of type UserProfile
	/// </summary>
	public required long FromUserId { get; init; }

	/// <summary>
	/// eMail address of <see cref="FromUserId"/>; redundant denormalization
	/// </summary>
	public required string? FromEmail { get; init; }

	/// <summary>
	/// Assumed to be the person's name encoded in <see cref="ToEmail"/>
	/// </summary>
	public required string? ToName { get; init; }

	/// <summary>
	/// Person's to which the email is sent to. Often concatenation of: FirstName + ' ' + LastName + ' ' + '&lt;' + MailAddress + '&gt;'
	/// </summary>
	public required string? ToEmail { get; init; }

	/// <summary>
	/// Date of the message, i.e. the time to which the message has been sent
	/// </summary>
	public required DateOnly Date { get; init; }

	public required DateTime Created_At { get; init; }

	public required DateTime Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	[Parser]
	private static EmailMessage Parser(DataReaderParserContext Context)
	{
		// ToEmail is split into name and address below; the raw column value is not kept.
		var data = Context.TryParseString("ToEmail", true);
		var tokens = data!.SplitSpace(StringSplitOptions.RemoveEmptyEntries);
		// Everything but the last token becomes the name, for example "Ann Lee"; with a single
		// token this is empty.
		var headTokens = tokens.SkipLast(1).JoinSpace();
		var lastToken = tokens.TakeLast(1).JoinSpace();
		var result = new EmailMessage()
		{
			Id = Context.Id(),
			Subject = Context.TryParseString("Subject", true),
			MessageHtml = Context.TryParseString("MessageHtml", true),
			FromEmail = Context.TryParseString("FromEmail", true),
			FromUserId = Context.TryParseLong("FromUserId"),
			ToName = headTokens,
			ToEmail = lastToken,
			Date = Context.TryParseDateOnly("Date"),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};
		return result;
	}

	/// <summary>
	/// Rows stream lazily; the recipient split runs once per row as it is read.
	/// </summary>
	public static IAsyncEnumerable<EmailMessage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var name = EmailMessage_Fields.Join(", ");
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, name, Token);
		return result;
	}
}
