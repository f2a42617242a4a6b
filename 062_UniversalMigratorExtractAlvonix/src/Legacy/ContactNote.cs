/*
 * Reads contact notes from the memo table and returns them as ContactNote records. ListAsync
 * builds a query that keeps only memos whose memocat_nr is 4 and whose contact appears in the
 * grouping CTE, then hands it with Parser to LegacyParser.ListAsync. Parser reads the columns by
 * their aliases, so the query and Parser must change together.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
    internal record ContactNote : LegacyRecord<long>
    {
        public required long ContactId { get; init; }
        /// <summary>
        /// Filled from the memoname column, which the query aliases as Bez.
        /// </summary>
        public required string DescriptionHtml { get; init; }
        public required string Created_By { get; init; }
        /// <summary>
        /// Created_At and Updated_At both come from the single datum column, through CreationDate
        /// and UpdateDate respectively.
        /// </summary>
        public required DateTime Created_At { get; init; }
        public required DateTime Updated_At { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DescriptionHtml);
        }

        /// <summary>
        /// ContactId is read from the client_kontakt_id column through ClientId.
        /// </summary>
        static ContactNote Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong("id"),
            ContactId = Context.ClientId("client_kontakt_id"),
            DescriptionHtml = Context.TryParseString("Bez"),
            Created_By = Context.TryParseString("mitarbeiter"),
            Created_At = Context.CreationDate("datum"),
            Updated_At = Context.UpdateDate("datum"),
        };

        /// <summary>
        /// For example, memo 12 of contact 7, which fr lists under groups 7 and 3, joins twice, and
        /// GROUP BY folds both rows into one with contact_group_id 3. A memo whose contact has no
        /// fr row is dropped by the INNER JOIN.
        /// </summary>
        public static IAsyncEnumerable<ContactNote> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The same grouping CTE as for addresses. Rows are grouped per memo, so a contact that
            // belongs to several groups still yields its memo once.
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
                select
                	MIN(fr.group_id) AS contact_group_id,
                	T0.id,
                	T0.memoname as `Bez`,
                	T0.memotext,
                	T0.mitarbeiter,
                	T0.datum,
                	T0.client_kontakt_id
                from
                	memo T0
                INNER JOIN fr ON fr.id = T0.client_kontakt_id
                WHERE
                	T0.memocat_nr = 4
                GROUP BY
                	T0.id,
                	T0.memoname,
                	T0.memotext,
                	T0.mitarbeiter,
                	T0.datum,
                	T0.client_kontakt_id
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
