/*
 * Reads every row of the legacy XPRO2 table as a Note. It builds one SELECT and passes it with
 * Parser to LegacyParser.ListAsync. Unlike matters, notes are returned without removing
 * duplicates.
 */
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
	;

internal record Note : AbacusObject
	{
	public required string Description {get; init;}
	public required string ContactId {get; init;}
	public required string MatterId {get; init;}
	public required DateTime? When {get; init;}
	public required string Author {get; init;}

	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder
		) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add
				(Description
				)
			;

	/// <summary>
	/// Id reads the raw Constants.ID column, while PrimaryKey reads the aliased KEY_XPRO2_NOTE key.
	/// Author is read from the opened-by field.
	/// </summary>
	static Note Parser
		(DataReaderParserContext Context
		) =>
			new()
				{
				Id = Context.Id(Constants.ID),
				PrimaryKey = Context.PrimaryKey(Constants.Id),
				SafeId = Context.SafeId(),
				Description = Context.TryParseString(Fields.Description),
				ContactId = Context.TryParseString(Fields.ContactId),
				MatterId = Context.TryParseString(Fields.MatterId),
				When = Context.When().OldIsNull(),
				Author = Context.TryParseString(Fields.Opened_By),
				};

	public static IAsyncEnumerable<Note> ListAsync
		(string ConnectionString
		,DatabaseConnectionType ConnectionType
		,string Schema
		,CancellationToken Token = default
		)
		{
		// WHO1_ID and WHO2_ID are renamed to the contact and matter id column names that Parser
		// looks up. There is no WHERE clause, so the whole table is read.
		string commandText =
			$"""
			SELECT
				{Constants.ID},
				{Constants.KEY_XPRO2_NOTE} as {Constants.Id},
				'{Schema?.Replace("'","''")}' as [$schema],
				{Constants.WHO1_ID} as {Constants.ContactId},
				{Constants.WHO2_ID} as {Constants.MatterId},
				{Constants.WHEN} as {Constants.DATETIME},
				{Constants.DESCRIPTION},
				{Constants.OPENED_BY}
			FROM XPRO2
			""";

		return LegacyParser.ListAsync
			(ConnectionString
			,ConnectionType
			,Parser
			,commandText
			,Token
			);
		}
	}
