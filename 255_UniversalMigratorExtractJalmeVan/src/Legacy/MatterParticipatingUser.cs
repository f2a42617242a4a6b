/*
 * Reads matter participating user rows and turns each into a MatterParticipatingUser record.
 * ListAsync passes the command text from a.cf.bag() and Parser to LegacyParser.ListAsync. Parser
 * maps each row, hands the role text to MatterParticipatingUserRoles.Parse and stores every row
 * value in Raw_Content. Unlike the insurer and stage readers, the stream is returned with no
 * WhereIdIsNotDefaultAsync wrapper.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal static class MatterParticipatingUserRoles
{
	/// <summary>
	/// Matching is exact and case-sensitive, so "Attorney", a null value or any unlisted text
	/// yields Unknown. "paralegal " with a trailing space has its own arm so that it still maps to
	/// Paralegal.
	/// </summary>
	public static MatterParticipatingUserRole Parse(string Value)
	{
		MatterParticipatingUserRole result = Value switch
		{
			"attorney" => MatterParticipatingUserRole.Attorney, 
			"legal_assistant" => MatterParticipatingUserRole.LegalAssistant, 
			"managing_attorney" => MatterParticipatingUserRole.ManagingAttorney, 
			"paralegal" => MatterParticipatingUserRole.Paralegal, 
			"paralegal " => MatterParticipatingUserRole.Paralegal, 
			_ => MatterParticipatingUserRole.Unknown, 
		};
		return result;
	}
}
internal record MatterParticipatingUser : LegacyBase<long>
{
	public required MatterParticipatingUserRole Role { get; init; }
	public required long? UserId { get; init; }
	public required long? Created_By_Id { get; init; }
	public required DateOnly? Created_At { get; init; }
	public required string Matter_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Matter_Id, a.cf.alx()).Postfix.AddExpression(UserId, a.cf.baa());
	}

	/// <summary>
	/// Created_At goes through OldIsNull after the custom date parse, and both user ids go through
	/// DefaultIsNull(0L).
	/// </summary>
	private static MatterParticipatingUser Parser(DataReaderParserContext Context)
	{
		return new MatterParticipatingUser
		{
			Id = Context.TryParseLong(a.cf.agq()),
			Matter_Id = Context.TryParseString(a.cf.bab(), AllowNull: true),
			UserId = Context.TryParseLong(a.cf.bac()).DefaultIsNull(0L),
			Role = MatterParticipatingUserRoles.Parse(Context.TryParseString(a.cf.bad(), AllowNull: true)),
			Created_At = Context.TryParseCustomDate(a.cf.bae()).OldIsNull(),
			Created_By_Id = Context.TryParseLong(a.cf.baf()).DefaultIsNull(0L),
			Raw_Content = Context.TryParseAllValues()
		};
	}

	public static IAsyncEnumerable<MatterParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string commandText = a.cf.bag();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}
}
