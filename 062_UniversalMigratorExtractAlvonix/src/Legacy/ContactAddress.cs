/*
 * Reads contact addresses from the zahlungsadressen table and turns each row into a ContactAddress
 * record. ListAsync builds one SQL query and hands it, together with the private Parser, to
 * LegacyParser.ListAsync, returning that call's async sequence. The query gives each address the
 * group id of its contact and strips line breaks and tabs from the text columns, so Parser only
 * has to read the aliased columns by name. Parser and the SELECT list share those alias names, so
 * renaming a column on one side means renaming it on the other.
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
    /// <summary>
    /// One address row. Its Id comes from LegacyRecord&lt;long&gt; and is filled from zah_adr_id
    /// through the Id alias. The text properties are non-nullable strings, while the unit type and
    /// both validity dates may be null.
    /// </summary>
    internal record ContactAddress : LegacyRecord<long>
    {
        /// <summary>
        /// Holds a contact group id, not the raw client_kontakt_id: Parser reads the
        /// contact_group_id column, which the query sets to the lowest group id of the address's
        /// contact.
        /// </summary>
        public required long ContactId { get; init; }
        public required long AddressTypeId { get; init; }
        public required long Sort { get; init; }
        public required string InCareOf { get; init; }
        public required string Street1 { get; init; }
        public required string Unit { get; init; }
        public required long? UnitTypeId { get; init; }
        public required string City { get; init; }
        public required string Region { get; init; }
        public required string PostalCode { get; init; }
        public required string Country { get; init; }
        /// <summary>
        /// Both validity bounds are nullable and receive the parsed date after OldIsNull is applied
        /// to it in Parser.
        /// </summary>
        public required DateTime? Valid_From { get; init; }
        public required DateTime? Valid_Till { get; init; }
        public required string Phone { get; init; }
        public required string Fax { get; init; }
        public required string Email { get; init; }

        /// <summary>
        /// Adds Street1 to the base debugger display data, so an address shows its street when
        /// inspected.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street1);
        }

        /// <summary>
        /// Maps one result row by the aliases in the ListAsync query. AddressTypeId is read from
        /// id_1 and UnitTypeId from id_3, so these aliases must stay in step with the SELECT list.
        /// </summary>
        static ContactAddress Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong("Id"),
            ContactId = Context.ClientId("contact_group_id"),
            AddressTypeId = Context.TypeId("id_1"),
            UnitTypeId = Context.TryParseLong("id_3"),
            Sort = Context.TryParseLong("Sort"),
            InCareOf = Context.TryParseString("InCareOf"),
            Street1 = Context.TryParseString("Street1"),
            Unit = Context.TryParseString("Unit"),
            City = Context.TryParseString("City"),
            Region = Context.TryParseString("Region"),
            PostalCode = Context.TryParseString("PostalCode"),
            Country = Context.TryParseString("Country"),
            Valid_From = Context.TryParseDateTime("Valid_From").OldIsNull(),
            Valid_Till = Context.TryParseDateTime("Valid_Till").OldIsNull(),
            Phone = Context.TryParseString("Phone"),
            Fax = Context.TryParseString("Fax"),
            Email = Context.TryParseString("Email"),
        };

        /// <summary>
        /// The INNER JOIN drops any address whose client_kontakt_id has no row in fr. For example,
        /// contact 7 with zahola NULL that the flat map also puts in group 3 yields fr rows (7, 7)
        /// and (7, 3), so its addresses get contact_group_id 3. Street1 falls back to adr_postfach
        /// when adr_strasse is NULL, and every text column has its LF, CR and tab characters
        /// removed.
        /// </summary>
        public static IAsyncEnumerable<ContactAddress> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The CTE gives each contact a group_id: zahola when set, otherwise its own id, plus
            // any extra groupings from the flat map. A contact in several groups joins several
            // times; the address takes the lowest of its groups, so DISTINCT keeps one row per
            // address.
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
                select DISTINCT
                    (SELECT MIN(g.group_id) FROM fr g WHERE g.id = T0.client_kontakt_id) AS contact_group_id,
                    T0.zah_adr_id AS `Id`,
                    T0.zah_adr_id AS id_2,
                    T0.zah_adr_artid AS id_1,
                    T0.adr_sort AS `Sort`,
                    replace(replace(replace(T0.adr_explan, char(10), ''), char(13), ''), char(9), '') AS InCareOf,
                    replace(replace(replace(COALESCE(T0.adr_strasse, T0.adr_postfach), char(10), ''), char(13), ''), char(9), '') AS Street1,
                    replace(replace(replace(T0.adr_haus, char(10), ''), char(13), ''), char(9), '') AS Unit,
                    T0.adr_haustyp AS id_3,
                    replace(replace(replace(T0.adr_ort, char(10), ''), char(13), ''), char(9), '') AS City,
                    replace(replace(replace(T0.adr_bundesland, char(10), ''), char(13), ''), char(9), '') AS Region,
                    replace(replace(replace(T0.adr_plz, char(10), ''), char(13), ''), char(9), '') AS PostalCode,
                    replace(replace(replace(T0.adr_land, char(10), ''), char(13), ''), char(9), '') AS Country,
                    T0.adr_von AS Valid_From,
                    T0.adr_bis AS Valid_Till,
                    replace(replace(replace(T0.adr_tel, char(10), ''), char(13), ''), char(9), '') AS Phone,
                    replace(replace(replace(T0.adr_fax, char(10), ''), char(13), ''), char(9), '') AS Fax,
                    replace(replace(replace(T0.adr_email, char(10), ''), char(13), ''), char(9), '') AS Email
                from
                	zahlungsadressen T0
                INNER JOIN fr ON fr.id = T0.client_kontakt_id
                """;

            // Passes the connection details, the query, Parser and Token to the shared legacy
            // reader without change.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
