/*
 * Reads links between contacts from the relationships table and returns them as
 * ContactRelationship records. Each record names a child contact, a parent contact and the link
 * type taken from art. ListAsync keeps a link only when both of its contacts appear in the
 * grouping CTE, and hands the query with Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
    /// <summary>
    /// Unlike the address and note records, this derives from the non-generic LegacyRecord, and
    /// Parser fills only the three link values.
    /// </summary>
    internal record ContactRelationship : LegacyRecord
    {
        public required long ParentContactId { get; init; }
        public required long ParentContactRelationshipTypeId { get; init; }
        public required long ChildContactId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // For example, parent 9, type 2 and child 5 display as '9 (as 2) → 5'.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{ParentContactId} (as {ParentContactRelationshipTypeId}) → {ChildContactId}");
        }

        /// <summary>
        /// The ids are read as raw contact ids with TryParseLong. They are not mapped through
        /// ClientId as in the address and note parsers.
        /// </summary>
        static ContactRelationship Parser(DataReaderParserContext Context) => new()
        {
            ChildContactId = Context.TryParseLong("ChildContactId"),
            ParentContactId = Context.TryParseLong("ParentContactId"),
            ParentContactRelationshipTypeId = Context.TryParseLong("ParentContactRelationshipTypeId"),
        };

        public static IAsyncEnumerable<ContactRelationship> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Both ends must resolve through the grouping CTE, so a link is dropped when either
            // contact is missing from it. The checks use EXISTS, so a contact with several group
            // memberships still yields one row per link.
            var sql = """
                WITH fr AS (
                    SELECT
                        cc.id,
                        COALESCE(cc.zahola, cc.id) AS group_id
                    FROM
                        client_contact cc
                    
                    UNION
                    
                    SELECT
                        tf.client_contact_id,
                        tf.contact_group_id AS group_id
                    FROM
                        client_contact_flat_group_map tf
                )
                SELECT
                    L.client_kontakt_id AS ChildContactId,
                    L.zielkontakt_id AS ParentContactId,
                    L.art AS ParentContactRelationshipTypeId
                FROM
                    relationships L
                WHERE EXISTS (SELECT 1 FROM fr frL WHERE frL.id = L.client_kontakt_id)
                  AND EXISTS (SELECT 1 FROM fr frR WHERE frR.id = L.zielkontakt_id)
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
