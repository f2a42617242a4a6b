/*
 * Defines the MatterParticipatingInsurer record and reads its rows. ListAsync passes the command
 * text from a.cf.azp() and the private Parser to LegacyParser.ListAsync, and Parser builds one
 * record per row. Parser also keeps all the row's values in Raw_Content. The resulting stream is
 * wrapped in WhereIdIsNotDefaultAsync before callers receive it.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal record MatterParticipatingInsurer : LegacyBase<long>
{
	public required bool IsDeleted { get; init; }
	public required long? Adjuster_Id { get; init; }
	public required long? Insurer_Id { get; init; }
	public required long? Insured_Id { get; init; }
	public required string Matter_Id { get; init; }
	public required string Custom_Matter_PolicyNumber { get; init; }
	public required string Note { get; init; }

	/// <summary>
	/// Extends the base debugger display with Matter_Id and then the adjuster, insurer and insured
	/// ids, each added as a postfix expression.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Matter_Id, a.cf.alx()).Postfix.AddExpression(Adjuster_Id, a.cf.azi()).Postfix.AddExpression(Insurer_Id, a.cf.azj()).Postfix.AddExpression(Insured_Id, a.cf.azk());
	}

	/// <summary>
	/// The three participant ids pass through DefaultIsNull(0L) before being stored as long?. The
	/// three string columns allow null.
	/// </summary>
	private static MatterParticipatingInsurer Parser(DataReaderParserContext Context)
	{
		return new MatterParticipatingInsurer
		{
			Id = Context.TryParseLong(a.cf.azl()),
			IsDeleted = Context.TryParseBool(a.cf.ake()),
			Matter_Id = Context.TryParseString(a.cf.agr(), AllowNull: true),
			Adjuster_Id = Context.TryParseLong(a.cf.azm()).DefaultIsNull(0L),
			Insurer_Id = Context.TryParseLong(a.cf.ags()).DefaultIsNull(0L),
			Insured_Id = Context.TryParseLong(a.cf.azn()).DefaultIsNull(0L),
			Custom_Matter_PolicyNumber = Context.TryParseString(a.cf.azo(), AllowNull: true),
			Note = Context.TryParseString(a.cf.aha(), AllowNull: true),
			Raw_Content = Context.TryParseAllValues()
		};
	}

	public static IAsyncEnumerable<MatterParticipatingInsurer> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string commandText = a.cf.azp();
		// Unlike MatterParticipatingUser.ListAsync, the parsed stream is wrapped in
		// WhereIdIsNotDefaultAsync instead of being returned as is.
		return __DataReaderExtensions_Long.WhereIdIsNotDefaultAsync(LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token));
	}
}
