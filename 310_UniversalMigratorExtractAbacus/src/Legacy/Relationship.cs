/*
 * Reads the legacy XPRO table as Relationship records, each linking a contact to a matter with a
 * relationship type. ListInternalAsync builds the SELECT, and LegacyParser.ListAsync runs Parser
 * on each row. ListAsync then drops repeated links.
 */
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
	;

internal record Relationship : AbacusObject
	{
	public required string ContactId {get; init;}
	public required string MatterId {get; init;}
	public required string RelationshipTypeId {get; init;}

	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder
		) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add
				(RelationshipTypeId
				)
			;

	static Relationship Parser
		(DataReaderParserContext Context
		) =>
			new()
				{
				Id = Context.Id(Constants.ID),
				PrimaryKey = Context.PrimaryKey(Constants.Id),
				SafeId = Context.SafeId(),
				ContactId = Context.ContactId(Constants.ContactId),
				MatterId = Context.MatterId(Constants.MatterId),
				RelationshipTypeId = Context.TryParseString
					("RelationshipType"),
				};

	/// <summary>
	/// The anonymous key compares by value over SafeId, MatterId, ContactId and RelationshipTypeId.
	/// Rows that agree on all four are merged even when their Id differs, and the first one
	/// returned is kept.
	/// </summary>
	public static IAsyncEnumerable<Relationship> ListAsync
		(string ConnectionString
		,DatabaseConnectionType ConnectionType
		,string Schema
		,CancellationToken Token = default
		) =>
			ListInternalAsync
				(ConnectionString
				,ConnectionType
				,Schema
				,Token
				)
			.DistinctBy
				(x =>
					new
						{
						x.SafeId,
						x.MatterId,
						x.ContactId,
						x.RelationshipTypeId
						}
				);

	static IAsyncEnumerable<Relationship> ListInternalAsync
		(string ConnectionString
		,DatabaseConnectionType ConnectionType
		,string Schema
		,CancellationToken Token = default
		)
		{
		// The RelationshipType alias must match the literal column name Parser reads. Single
		// quotes in Schema are doubled so it stays one SQL string. There is no WHERE clause.
		string commandText =
			$"""
			SELECT
				{Constants.ID},
				{Constants.KEY_XPRO_RELATION} as {Constants.Id},
				'{Schema?.Replace("'","''")}' as [$schema],
				{Constants.OF_CONTACT} as {Constants.ContactId},
				{Constants.ON_MATTER} as {Constants.MatterId},
				{Constants.RELATIONSHIP_RECORD} as RelationshipType
			FROM XPRO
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
