/*
 * Reads address rows linked to contacts through forward relationships and yields them as
 * ContactEmailAddress records. ListAsync passes its SQL and the private Parser to
 * LegacyParser.ListAsync, and Parser maps each row by the aliases the query defines. The audit
 * stamps come from the host rsnames row, not from the address row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	internal record ContactEmailAddress : AuditRecord
	{
		public required string ContactId { get; init; }
		/// <summary>
		/// Taken from the json_each value over the address type's Column, not from a stored order
		/// column.
		/// </summary>
		public required long DisplayOrder { get; init; }
		public required string Type { get; init; }
		public required string Value { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Value);

		static ContactEmailAddress Parser(DataReaderParserContext Context)
			=> new ContactEmailAddress
			{
				Id = Context.Id("Id"),

				ContactId = Context.TryParseString("ContactId", true)!,
				Type = Context.TryParseString("Type", true)!,
				DisplayOrder = Context.TryParseLong("DisplayOrder"),
				Value = Context.TryParseString("value", true)!,

				// Audit
				Created_At = Context.Created_At("Created_At"),
				Updated_At = Context.Updated_At("Updated_At"),
				Created_By_StaffId = Context.Created_By_StaffId("Created_By_StaffId"),
				Updated_By_StaffId = Context.Updated_By_StaffId("Updated_By_StaffId")
			};
		public static IAsyncEnumerable<ContactEmailAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The Data step pairs each rsnames row with forward rsRelationships2 rows whose HostId
			// is its names_id and whose ThreadId equals its _ROWID_ cast to an integer. The outer
			// query then finds addresses on the related name whose linkedtoid is that
			// relationship's LocalRelId and adds the address type. It takes Id from the
			// MigrationKVPs guid keyed by LocalRelId under Table 'rsaddresses'. All joins are
			// LEFT, so unmatched rows survive with null columns.
			var sql = @"WITH [Data] AS (
	SELECT
		[rsnames]._ROWID_
	, [rsnames].[names_id]					 AS [HostId]
	, rsnames.created						 AS [Created_At]
	, rsnames.modified						 AS [Updated_At]
	, rsnames.lastuser						 AS [Updated_By_StaffId]
	, rsnames.creator						 AS [Created_By_StaffId]
	, CAST(json_each.value AS INTEGER)		 AS [ThreadId]
	, [dbo_rsRelationships2].[RelatedNameId] AS [PartyNamesId]
	, [dbo_rsRelationships2].[LocalRelId]
	FROM [rsnames]
	LEFT JOIN json_each([rsnames]._ROWID_) ON 1 = 1
	LEFT JOIN [rsRelationships2] AS [dbo_rsRelationships2]
	ON 1 = [dbo_rsRelationships2].[Forward]
	AND rsnames.names_id = [dbo_rsRelationships2].[HostId]
	AND CAST(json_each.value AS INTEGER) = [dbo_rsRelationships2].[ThreadId]
)
SELECT 
  contactEmails.guid			'Id'
, contactEmails.guid			'ContactId'
, Created_At
, Updated_At
, Updated_By_StaffId
, Created_By_StaffId
, json_each.value				AS 'DisplayOrder'
, [rsAddressType].[Column]		AS 'Type'
, [rsaddresses].[ADDRESS]		AS 'Value'
FROM [data]
LEFT JOIN [rsaddresses]
  ON [rsaddresses].[NAMES_ID]				= [data].[PartyNamesId]
 AND [rsaddresses].[linkedtoid]				= [data].[LocalRelId]
LEFT JOIN [rsAddressType]
  ON [rsAddressType].[rsAddressType_ID]		= [rsaddresses].[rsAddressType_ID]
LEFT JOIN json_each([rsAddressType].[Column]) ON 1 = 1
LEFT JOIN [MigrationKVPs] AS [contactEmails] ON [contactEmails].[Key] = [data].[LocalRelId] AND [contactEmails].[Table] = 'rsaddresses'";
			return LegacyParser.ListAsync<ContactEmailAddress>(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}
