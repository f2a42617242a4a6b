/*
 * Reads legacy matter rows into immutable records. ListAsync passes the query text from
 * Strings.ID.fentenia_matter_all and the private Parser to __CustomParser.ListAsync, and returns
 * the async sequence of Matter it gets back. Parser builds each Matter from a
 * DataReaderParserContext by reading one named column per property. Every property declared here
 * is required and init-only, so Parser's object initializer must set each one or the code does not
 * compile. Records cannot be changed after Parser creates them.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    /// <summary>
    /// Keyed by long through LegacyRecord&lt;long&gt;; Parser sets that Id from the matter file
    /// column.
    /// </summary>
    internal record Matter : LegacyRecord<long>
    {
        // Core identifiers
        public required long? PracticeAreaId { get; init; }
        /// <summary>
        /// Nullable because Parser assigns it the result of ZeroIsNull on the parsed column, not
        /// the raw long, so consumers test for null rather than zero.
        /// </summary>
        public required long? ClientId { get; init; }
        /// <summary>
        /// The text form of the client id comes from its own column, separate from the numeric
        /// ClientId.
        /// </summary>
        public required string ClientIdString { get; init; }
        public required string MatterIdString { get; init; }
        public required string ClientName { get; init; }
        public required string MatterName { get; init; }
        /// <summary>
        /// IsActive and IsClosed come from two separate numeric columns, each turned into bool by
        /// ZeroIsFalse, so the two flags are not kept consistent with each other here.
        /// </summary>
        public required bool IsActive { get; init; }
        public required bool IsClosed { get; init; }

        // Assignment
        public required long? ResponsibleAttorneyUserId { get; init; }
        /// <summary>
        /// Like the other nullable ids, this is filled through ZeroIsNull in Parser.
        /// </summary>
        public required long? OriginatingAttorneyId { get; init; }
        public required long? ContactId { get; init; }

        // File info
        public required string ShortFileName { get; init; }
        public required string Summary { get; init; }
        public required string StatusReport { get; init; }
        public required string Other { get; init; }
        public required string Memo { get; init; }

        // Billing address
        public required string BillingFirstName { get; init; }
        public required string BillingLastName { get; init; }
        public required string BillingAddress { get; init; }
        public required string BillingAddress1 { get; init; }
        public required string BillingAddress2 { get; init; }
        public required string BillingCity { get; init; }
        public required string BillingState { get; init; }
        public required string BillingZip { get; init; }
        public required string BillingPhone { get; init; }
        public required string BillingEmail { get; init; }

        // Key dates
        public required DateTime Opened_At_Local { get; init; }
        /// <summary>
        /// Opened_At_Local takes TryParseDateTime directly and is non-nullable, while this date
        /// first goes through OldIsNull and can therefore be null. The _Local and _Utc suffixes
        /// mark which time base each date uses.
        /// </summary>
        public required DateTime? Closed_At_Local { get; init; }
        /// <summary>
        /// Created and updated times come from the context's Created_At_Utc and Updated_At_Utc
        /// helpers, not from TryParseDateTime.
        /// </summary>
        public required DateTime? Created_At_Utc { get; init; }
        public required DateTime? Updated_At_Utc { get; init; }

        /// <summary>
        /// Appends ClientName and MatterName after whatever the base builder adds, so the debugger
        /// shows a matter by its names.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ClientName, MatterName);

        /// <summary>
        /// Maps one reader row to a Matter, one column id from Strings.ID for each property. The
        /// order of the assignments does not matter, because each reads its own column through
        /// Context.
        /// </summary>
        private static Matter Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.Id(Strings.ID.fentenia_matter_file),

            ClientName = Context.TryParseString(Strings.ID.fentenia_matter_client_name),
            MatterName = Context.TryParseString(Strings.ID.fentenia_matter_name),
            IsActive = Context.TryParseLong(Strings.ID.fentenia_matter_is_active).ZeroIsFalse(),
            IsClosed = Context.TryParseLong(Strings.ID.fentenia_matter_is_closed).ZeroIsFalse(),

            ClientId = Context.TryParseLong(Strings.ID.fentenia_matter_client_id).ZeroIsNull(),
            PracticeAreaId = Context.TryParseLong(Strings.ID.fentenia_matter_practice_area_id).ZeroIsNull(),

            ResponsibleAttorneyUserId = Context.TryParseLong(Strings.ID.fentenia_matter_responsible_attorney_user_id).ZeroIsNull(),
            OriginatingAttorneyId = Context.TryParseLong(Strings.ID.fentenia_matter_originating_attorney_id).ZeroIsNull(),
            ContactId = Context.TryParseLong(Strings.ID.fentenia_matter_client_id).ZeroIsNull(),

            ClientIdString = Context.TryParseString(Strings.ID.fentenia_matter_client_id_string),
            MatterIdString = Context.TryParseString(Strings.ID.fentenia_matter_matter_id_string),
            ShortFileName = Context.TryParseString(Strings.ID.fentenia_matter_short_file_name),

            Summary = Context.TryParseString(Strings.ID.fentenia_matter_summary),
            StatusReport = Context.TryParseString(Strings.ID.fentenia_matter_status_report),
            Other = Context.TryParseString(Strings.ID.fentenia_matter_other),
            Memo = Context.TryParseString(Strings.ID.fentenia_matter_memo),

            Opened_At_Local = Context.TryParseDateTime(Strings.ID.fentenia_matter_date_opened),
            Closed_At_Local = Context.TryParseDateTime(Strings.ID.fentenia_matter_date_closed).OldIsNull(),

            BillingFirstName = Context.TryParseString(Strings.ID.fentenia_matter_billing_first_name),
            BillingLastName = Context.TryParseString(Strings.ID.fentenia_matter_billing_last_name),
            BillingAddress = Context.TryParseString(Strings.ID.fentenia_matter_billing_address),
            BillingAddress1 = Context.TryParseString(Strings.ID.fentenia_matter_billing_address_1),
            BillingAddress2 = Context.TryParseString(Strings.ID.fentenia_matter_billing_address_2),
            BillingCity = Context.TryParseString(Strings.ID.fentenia_matter_billing_city),
            BillingState = Context.TryParseString(Strings.ID.fentenia_matter_billing_state),
            BillingZip = Context.TryParseString(Strings.ID.fentenia_matter_billing_zip),
            BillingPhone = Context.TryParseString(Strings.ID.fentenia_matter_billing_phone),
            BillingEmail = Context.TryParseString(Strings.ID.fentenia_matter_billing_email),

            Created_At_Utc = Context.Created_At_Utc(Strings.ID.fentenia_matter_date_created_tm),
            Updated_At_Utc = Context.Updated_At_Utc(Strings.ID.fentenia_matter_date_updated_tm)
        };

        /// <summary>
        /// Returns the async sequence from __CustomParser.ListAsync without awaiting it, so the
        /// caller's enumeration drives the query, and Token is passed straight through to it.
        /// </summary>
        public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The query text is looked up in Strings.ID, like the column names.
            string commandText = Strings.ID.fentenia_matter_all;
            return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
