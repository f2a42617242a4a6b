/*
 * Reads participant rows from a legacy database and turns each one into an immutable record that
 * links one contact to one matter through a named relationship. ListAsync passes a join query and
 * the row Parser to LegacyParser.ListAsync, which streams the records as an async sequence. The
 * parser reads columns by the names the query produces. ToString and PrintMembers render a record
 * in the usual record text form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record MatterParticipatingContact : LegacyRecord<long>, IEquatable<MatterParticipatingContact>
{
	public required long ContactId { get; init; }
	public required long MatterId { get; init; }
	public required string RelationshipId { get; init; }

	#region Parser.
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Maps one row to a record: ParticipantId becomes the record Id and CaseId becomes MatterId,
	/// so these column names must stay in step with the SELECT list.
	/// </summary>
	private static MatterParticipatingContact
		Parser(DataReaderParserContext
			Context)
	{
		return new()
		{
			Id = Context.TryParseLong("ParticipantId"),
			ContactId = Context.TryParseLong("ContactId"),
			MatterId = Context.TryParseLong("CaseId"),
			RelationshipId = Context.TryParseString("RelationshipId")
		};
	}

	public static IAsyncEnumerable<MatterParticipatingContact>
		ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
	{
		// The inner join drops participants whose Participant value has no Participant_Type row.
		// RelationshipId carries the type's name text, aliased so the parser can find it, not a
		// key.
		var SQL = /*strlit:start*/ "SELECT p.ParticipantId,p.CaseId,p.ContactId,pt.ParticipantName AS RelationshipId" +/*strlit:middle*/
		          " FROM Participants AS p INNER JOIN Participant_Type AS pt ON p.Participant=pt.ParticipantId" /*strlit:end*/;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
	#endregion Parser.

	#region Printing.
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(/*strlit:start*/ nameof(MatterParticipatingContact)/*strlit:end*/);
		Builder.Append(' ');
		Builder.Append('{');
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');
		return Builder.ToString();
	}

	/// <summary>
	/// Base members come first, and the separator is added only when the base wrote something.
	/// Returning true makes ToString add a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "ContactId = " /*strlit:end*/);
		builder.Append(ContactId.ToString());
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "MatterId = " /*strlit:end*/);
		builder.Append(MatterId.ToString());
		builder.Append(/*strlit:start*/ ", " /*strlit:end*/);
		builder.Append(/*strlit:start*/ "RelationshipId = " /*strlit:end*/);
		builder.Append(RelationshipId);
		return true;
	}
	#endregion Printing.
}
