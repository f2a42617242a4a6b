/*
 * Loads every row of the Message table as immutable Communication records. ListAsync pairs a fixed
 * SELECT with the private Parser and hands both to LegacyParser.ListAsync, which calls Parser once
 * per row through a DataReaderParserContext and returns the results as an async stream. Parser
 * reads each column by name, so the column names in the SELECT and in Parser must stay in step.
 * ToString and PrintMembers build the text form, writing the base record's members first.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text;

using UniversalMigrator.Domain.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using UserDefinedFunctions;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// The audit properties come from AuditRecord and are filled by Parser from the EnteredDate,
/// EnteredBy, LastChanged and LastChangedBy columns.
/// </summary>
internal record Communication : AuditRecord<long>
{
	public required CommunicationKind Kind { get; init; }
	public required DateTime? Date_Sent { get; init; }
	public required long? Matter_Id { get; init; }
	public required long? To_User_Id { get; init; }
	public required long? From_User_Id { get; init; }
	public required string BodyText_1 { get; init; }
	public required string BodyText_2 { get; init; }
	public required string BodyText_3 { get; init; }
	public required string Subject { get; init; }
	public required string FromName { get; init; }
	public required string FromCompany { get; init; }
	public required string PhoneNumber { get; init; }
	public required bool IsUrgent { get; init; }
	public required long? ConversationId { get; init; }
	public required ImmutableArray<string> ToNames { get; init; }

	/// <summary>
	/// Adds only BodyText_3, which Parser fills from the Text column, to the base debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(BodyText_3)
		;

	/// <summary>
	/// MailTo is trimmed as a whole and then split on '|', and Distinct keeps the first copy of
	/// each name in order. So "Ann|Bob|Ann" gives [Ann, Bob], while "Ann | Bob" keeps the inner
	/// spaces as "Ann " and " Bob". The four ids pass through DefaultIsNull with 0, and DateSent
	/// passes through OldIsNull, before they reach the nullable properties.
	/// </summary>
	private static Communication Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong("MessageNo"),
			Kind = CommunicationKinds.Parse(Context.TryParseString("MemoStatus", Trim: true)),
			ToNames = [.. Context.TryParseString("MailTo", Trim: true).Split('|').Distinct()],
			Date_Sent = Context.TryParseDateTime("DateSent").OldIsNull(),
			Matter_Id = Context.TryParseLong("MattId").DefaultIsNull(0),
			To_User_Id = Context.TryParseLong("MailToStaffNo").DefaultIsNull(0),
			From_User_Id = Context.TryParseLong("MailFromStaffNo").DefaultIsNull(0),
			ConversationId = Context.TryParseLong("ConversationID").DefaultIsNull(0),
			BodyText_3 = Context.TryParseString("Text", Trim: true),
			BodyText_1 = Context.TryParseString("MemoText", Trim: true),
			Subject = Context.TryParseString("MemoSubject", Trim: true),
			FromName = Context.TryParseString("FromName", Trim: true),
			FromCompany = Context.TryParseString("FromCompany", Trim: true),
			BodyText_2 = Context.TryParseString("FromCompany", Trim: true),
			PhoneNumber = Context.TryParseString("PhoneNumber", Trim: true),
			IsUrgent = Context.TryParseBoolYN("MemoUrgent"),
			Created_At_Local = Context.Created_At("EnteredDate"),
			Created_By_UserId = Context.Created_By("EnteredBy"),
			Updated_At_Local = Context.Updated_At("LastChanged"),
			Updated_By_UserId = Context.Updated_By("LastChangedBy"),
		};

	/// <summary>
	/// Token is passed to LegacyParser.ListAsync unchanged. The SELECT has no WHERE or ORDER BY, so
	/// the whole table comes back in whatever order the database yields.
	/// </summary>
	public static IAsyncEnumerable<Communication> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var sql = """
			SELECT
				MessageNo,
				MemoStatus,
				MailTo,
				DateSent,
				MattId,
				MailToStaffNo,
				MailFromStaffNo,
				ConversationID,
				Text,
				MemoText,
				MemoSubject,
				FromName,
				FromCompany,
				PhoneNumber,
				MemoUrgent,
				[EnteredDate],
				EnteredBy,
				[LastChanged],
				LastChangedBy
			FROM Message
			""";

		return LegacyParser.ListAsync(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: sql,
			Token: Token
		);
	}

	/// <summary>
	/// Produces "Communication { ... }" in the same shape as the default record text. The space
	/// before '}' is added only when PrintMembers returns true, which this override always does.
	/// </summary>
	public override string ToString()
	{
		var stringBuilder = new StringBuilder();

		stringBuilder.Append(nameof(Communication));
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	/// <summary>
	/// Writes the base members first, adds ", " only if the base reported writing any, then writes
	/// each property as "Name = value". Nullable&lt;T&gt;.ToString returns an empty string when
	/// there is no value, so a null Date_Sent prints as "Date_Sent = ". Null strings append
	/// nothing.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Kind));
		builder.Append(" = ");
		builder.Append(this.Kind.ToString());
		builder.Append(", ");

		builder.Append(nameof(Date_Sent));
		builder.Append(" = ");
		builder.Append(this.Date_Sent.ToString());
		builder.Append(", ");

		builder.Append(nameof(Matter_Id));
		builder.Append(" = ");
		builder.Append(this.Matter_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(To_User_Id));
		builder.Append(" = ");
		builder.Append(this.To_User_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(From_User_Id));
		builder.Append(" = ");
		builder.Append(this.From_User_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(BodyText_1));
		builder.Append(" = ");
		builder.Append(this.BodyText_1);
		builder.Append(", ");

		builder.Append(nameof(BodyText_2));
		builder.Append(" = ");
		builder.Append(this.BodyText_2);
		builder.Append(", ");

		builder.Append(nameof(BodyText_3));
		builder.Append(" = ");
		builder.Append(this.BodyText_3);
		builder.Append(", ");

		builder.Append(nameof(Subject));
		builder.Append(" = ");
		builder.Append(this.Subject);
		builder.Append(", ");

		builder.Append(nameof(FromName));
		builder.Append(" = ");
		builder.Append(this.FromName);
		builder.Append(", ");

		builder.Append(nameof(FromCompany));
		builder.Append(" = ");
		builder.Append(this.FromCompany);
		builder.Append(", ");

		builder.Append(nameof(PhoneNumber));
		builder.Append(" = ");
		builder.Append(this.PhoneNumber);
		builder.Append(", ");

		builder.Append(nameof(IsUrgent));
		builder.Append(" = ");
		builder.Append(this.IsUrgent.ToString());
		builder.Append(", ");

		builder.Append(nameof(ConversationId));
		builder.Append(" = ");
		builder.Append(this.ConversationId.ToString());
		builder.Append(", ");

		builder.Append(nameof(ToNames));
		builder.Append(" = ");
		builder.Append(this.ToNames.ToString());

		return true;
	}
}
