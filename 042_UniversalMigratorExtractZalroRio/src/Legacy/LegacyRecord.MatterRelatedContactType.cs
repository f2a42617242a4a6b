/*
 * Loads the Matrix_Roles table as MatterRelatedContactType records and classifies each record by
 * its reference code. Parser reads ReferenceCode first, maps it through
 * MatterContactRelationshipTypes.Parse, and stores both the raw code and the resulting
 * RelationshipType. ListAsync passes the query and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal static class MatterContactRelationshipTypes
{
	/// <summary>
	/// Matching is exact and case-sensitive: "Client" gives Client, but "client", " Client" or null
	/// fall through to Unknown.
	/// </summary>
	public static MatterContactRelationshipType Parse(string Input)
	{
		return Input switch
		{
			"Client" => MatterContactRelationshipType.Client,
			"Vendor" => MatterContactRelationshipType.Vendor,
			_ => MatterContactRelationshipType.Unknown,
		};
	}
}

internal record MatterRelatedContactType : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }

	public required string Subject { get; init; }

	public required MatterContactRelationshipType RelationshipType { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger text is the base display with Subject added to its data section.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	private static MatterRelatedContactType Parser(DataReaderParserContext Context)
	{
		string referenceCode = Context.TryParseString("ReferenceCode", true);

		// The reference code is read once and used for both ReferenceCode and RelationshipType, so
		// the two fields always agree.
		MatterContactRelationshipType relationshipType = MatterContactRelationshipTypes.Parse(referenceCode);

		return new()
		{
			Id = Context.TryParseLong("MtTCT_Id"),
			ReferenceCode = referenceCode,
			Subject = Context.TryParseString("Subject", true),
			RelationshipType = relationshipType,
		};
	}

	public static IAsyncEnumerable<MatterRelatedContactType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string sql = @"
SELECT Role_id as MtTCT_Id,
		Reference_Code as ReferenceCode,
		Role_description as Subject
FROM Matrix_Roles;";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
