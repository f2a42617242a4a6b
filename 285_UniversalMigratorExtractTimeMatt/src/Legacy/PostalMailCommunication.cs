/*
 * Defines the record for one postal mail communication and loads these records from a legacy
 * database. ListAsync builds the query text by placing the schema between two fixed query
 * fragments. It then hands that SQL and the private Parser to LegacyParser.ListAsync. Parser
 * builds each record from one data row: it reads the ids, the dates, the subject and memo, the
 * codes, the direction, and the full sender and recipient contact fields.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Statics;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Id, Codes and CustomValuesByColumn are set by Parser but are not declared here, so they come
    /// from ExtendableRecord.
    /// </summary>
    internal record PostalMailCommunication : ExtendableRecord
    {
        public required String ContactId { get; init; }
        public required String MatterId { get; init; }
        /// <summary>
        /// Every date field on this record is nullable, and Parser fills each one by passing its
        /// raw result through OldIsNull with a null default.
        /// </summary>
        public required DateTime? Date_Local { get; init; }
        public required DateTime? Sent_Local { get; init; }
        public required DateTime? Received_Local { get; init; }
        public required String Subject { get; init; }
        public required String Description { get; init; }
        /// <summary>
        /// True only when the direction column's text equals DatabaseValues.PostalDirectionSent;
        /// any other value, including an empty one, reads as false.
        /// </summary>
        public required Boolean Direction_IsSent { get; init; }
        public required String From_Name { get; init; }
        public required String From_Company { get; init; }
        public required String From_Address_Street1 { get; init; }
        public required String From_Address_Street2 { get; init; }
        public required String From_Address_City { get; init; }
        public required String From_Address_Region { get; init; }
        public required String From_Address_PostalCode { get; init; }
        public required String From_Phone1 { get; init; }
        public required String From_Phone2 { get; init; }
        public required String To_Name { get; init; }
        public required String To_Company { get; init; }
        public required String To_Address_Street1 { get; init; }
        public required String To_Address_Street2 { get; init; }
        public required String To_Address_City { get; init; }
        public required String To_Address_Region { get; init; }
        public required String To_Address_PostalCode { get; init; }
        public required String To_Phone1 { get; init; }
        public required String To_Phone2 { get; init; }
        /// <summary>
        /// Created and updated timestamps are read from a user column together with a date column,
        /// rather than from a date column alone.
        /// </summary>
        public required DateTime? Created_At_Local { get; init; }
        public required DateTime? Updated_At_Local { get; init; }

        /// <summary>
        /// Adds Subject to the base debugger display, so records can be told apart in the debugger.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);


        /// <summary>
        /// Maps one row to a record, reading each value by column name, so the query must return
        /// every column named here. Date_Local combines a separate date column and time column.
        /// Sent_Local and Received_Local come from date-only columns. CustomValuesByColumn is
        /// always empty, so no custom columns are carried for postal mail.
        /// </summary>
        private static PostalMailCommunication Parser(DataReaderParserContext Context) => new()
        {
            Id                       = Context.TmId(DatabaseColumns.PostalDetailsId),
            ContactId                = Context.TmContactId(DatabaseColumns.PostalDetailsContactId),
            MatterId                 = Context.TmMatterId(DatabaseColumns.PostalDetailsMatterId),
            Date_Local               = Context.TmDateTime(DatabaseColumns.PostalDetailsDate, DatabaseColumns.PostalDetailsTime).OldIsNull(default(DateTime?)),
            Sent_Local               = Context.TmDate(DatabaseColumns.PostalDetailsSentDate).OldIsNull(default(DateTime?)),
            Received_Local           = Context.TmDate(DatabaseColumns.PostalDetailsRecdDate).OldIsNull(default(DateTime?)),
            Subject                  = Context.TryParseString(DatabaseColumns.PostalDetailsSubject),
            Description              = Context.TmMemo(DatabaseColumns.PostalDetailsMemo),
            Codes                    = Context.TmCCode(DatabaseColumns.PostalDetailsCcode),
            Direction_IsSent         = Context.TryParseText(DatabaseColumns.PostalDetailsDirection).Equals([DatabaseValues.PostalDirectionSent]),
            From_Name                = Context.TryParseString(DatabaseColumns.PostalDetailsSender),
            From_Company             = Context.TryParseString(DatabaseColumns.PostalDetailsSenderAffiliation),
            From_Address_Street1     = Context.TryParseString(DatabaseColumns.PostalDetailsSenderAddress1),
            From_Address_Street2     = Context.TryParseString(DatabaseColumns.PostalDetailsSenderAddress2),
            From_Address_City        = Context.TryParseString(DatabaseColumns.PostalDetailsSenderCity),
            From_Address_Region      = Context.TryParseString(DatabaseColumns.PostalDetailsSenderState),
            From_Address_PostalCode  = Context.TryParseString(DatabaseColumns.PostalDetailsSenderPostcode),
            From_Phone1              = Context.TryParseString(DatabaseColumns.PostalDetailsSenderPhone1),
            From_Phone2              = Context.TryParseString(DatabaseColumns.PostalDetailsSenderPhone2),
            To_Name                  = Context.TryParseString(DatabaseColumns.PostalDetailsRecipient),
            To_Company               = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientAffiliation),
            To_Address_Street1       = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientAddress1),
            To_Address_Street2       = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientAddress2),
            To_Address_City          = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientCity),
            To_Address_Region        = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientState),
            To_Address_PostalCode    = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientPostcode),
            To_Phone1                = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientPhone1),
            To_Phone2                = Context.TryParseString(DatabaseColumns.PostalDetailsRecipientPhone2),
            CustomValuesByColumn     = ImmutableDictionary<String, String>.Empty,
            Created_At_Local         = Context.TmCreatedAt(DatabaseColumns.PostalDetailsCreatedBy, DatabaseColumns.PostalDetailsCreationDate).OldIsNull(default(DateTime?)),
            Updated_At_Local         = Context.TmUpdatedAt(DatabaseColumns.PostalDetailsModifiedBy, DatabaseColumns.PostalDetailsModDate).OldIsNull(default(DateTime?))
        };

        /// <summary>
        /// Returns the sequence that LegacyParser.ListAsync produces for this query and Parser;
        /// Token is passed through unchanged.
        /// </summary>
        public static IAsyncEnumerable<PostalMailCommunication> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
        {
            // The schema is joined into the SQL text as it is, so it must already be a valid
            // schema name for the target database.
            var sql = DatabaseQueries.ListPostalCommunicationsSqlStart + Schema + DatabaseQueries.ListPostalCommunicationsSqlEnd;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
