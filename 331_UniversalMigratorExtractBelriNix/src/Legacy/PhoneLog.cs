/*
 * Reads phone log rows from the legacy database and turns them into PhoneLog records. A row stores
 * one user id, one contact id and a direction. Parser uses the direction from PhoneLogDirections
 * to decide which side of the call each id fills. It also resolves the parent and container
 * references from pairs of type and id columns. ListAsync hands Parser and the Query_PhoneLog text
 * to LegacyParser.ListAsync.
 */
using static UniversalMigrator.Extract.BelriNix.Legacy.Queries;
using static UniversalMigrator.Extract.BelriNix.Legacy.Strings;

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
    internal static class PhoneLogDirections
    {
        /// <summary>
        /// Null input stays null through the ?. call and falls to the default arm, which gives
        /// Unknown. Other text is upper-cased with invariant culture before it is compared with the
        /// Response_* constants.
        /// </summary>
        public static PhoneLogDirection Parse(String? Input) => Input?.ToUpperInvariant() switch
        {
            Response_Inbound => PhoneLogDirection.Inbound,
            Response_Outbound => PhoneLogDirection.Outbound,
            _ => PhoneLogDirection.Unknown
        };
    }

    internal record PhoneLog : PolymorphicRecord
    {
        public required DateTime Date { get; init; }
        public required string From_UserId { get; init; }
        public required string From_ContactId { get; init; }
        public required string To_UserId { get; init; }
        public required string To_ContactId { get; init; }
        public required string CallTypeId { get; init; }
        public required string Subject { get; init; }
        public required string DescriptionNoteId { get; init; }
        public required string CreatedBy_UserId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        private static PhoneLog Parser(DataReaderParserContext Context)
        {
            var direction = PhoneLogDirections.Parse(Context.TryParseString(Query_PhoneLog_Direction));
            // All four ends start as Query_Null, and only two of them are overwritten when the
            // direction is known.
            var from_user_id = Query_Null;
            var from_contact_id = Query_Null;
            var to_user_id = Query_Null;
            var to_contact_id = Query_Null;
            var raw_user_id = Context.TryParseId(Query_PhoneLog_User_Id);
            var raw_contact_id = Context.TryParseId(Query_PhoneLog_Contact_Id);

            // Inbound puts the contact on the calling side. For example, an inbound row with user
            // U and contact C yields From_ContactId C and To_UserId U. An Unknown direction leaves
            // all four ends as Query_Null and drops both raw ids.
            if (direction == PhoneLogDirection.Inbound)
            {
                to_user_id = raw_user_id;
                from_contact_id = raw_contact_id;
            }
            else if (direction == PhoneLogDirection.Outbound)
            {
                from_user_id = raw_user_id;
                to_contact_id = raw_contact_id;
            }

            // Parent and Container each combine an object type column with an id column through
            // PolymorphicId.
            return new PhoneLog
            {
                Id = Context.TryParseString(Query_PhoneLog_Id),
                Date = Context.TryParseDateTime(Query_PhoneLog_DateTime, Query_PhoneLog_Time),
                From_ContactId = from_contact_id,
                From_UserId = from_user_id,
                To_ContactId = to_contact_id,
                To_UserId = to_user_id,
                CallTypeId = Context.TryParseId(Query_PhoneLog_CallType_Id),
                Subject = Context.TryParseString(Query_PhoneLog_Subject),
                DescriptionNoteId = Context.TryParseString(Query_PhoneLog_DescriptionNote_Id),
                CreatedBy_UserId = Context.TryParseId(Query_PhoneLog_CreatedBy_User_Id),
                Parent = Context.PolymorphicId(Query_PhoneLog_Parent_Object_Type_Id, Query_PhoneLog_Parent_Object_Id),
                Container = Context.PolymorphicId(Query_PhoneLog_Container_Object_Type_Id, Query_PhoneLog_Container_Object_Id)
            };
        }

        public static IAsyncEnumerable<PhoneLog> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var query = Query_PhoneLog;

            return LegacyParser.ListAsync<PhoneLog>(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
