/*
 * Reads email communication rows from the comm table of a Time Matters schema and turns each into
 * an immutable EmailCommunication record. ListAsync builds the query and hands it, together with
 * the private Parser, to LegacyParser.ListAsync, which calls Parser once per row as the caller
 * enumerates the sequence. Parser reads every column by a table-qualified name built from
 * EmailCommunicationId constants, so changing one of those constants changes which column is read.
 * Text fields are read with null allowed, and each timestamp is merged from a separate date column
 * and time column.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Represents an email communication record in the Time Matters database.
    /// Communications are linked to matters via <see cref="EmailCommunicationMatterLink"/>,
    /// and to attachments via <see cref="EmailCommunicationAttachmentLink"/>.
    /// </summary>
    record EmailCommunication : LegacyRecord<string>
    {
        public required string ContactId { get; init; }

        public required string MatterId { get; init; }

        /// <summary>
        /// Combined from the row's separate date and time columns rather than read from one column,
        /// and the combined value goes through OldIsNull before it is stored.
        /// </summary>
        public required System.DateTime? Date_Local { get; init; }

        public required string? From_Address { get; init; }

        public required string? To_Address { get; init; }

        public required string? CC_Address { get; init; }

        public required string? BCC_Address { get; init; }

        /// <summary>
        /// Parsed by the context's Primary_Staff_Initials helper into an immutable array instead of
        /// being kept as one string.
        /// </summary>
        public required ImmutableArray<string> Primary_Staff_Initials { get; init; }

        public required string? Subject { get; init; }

        /// <summary>
        /// Filled from the m_-prefixed extra-information memo column via TmMemo, not from the body
        /// column that feeds Body_Html.
        /// </summary>
        public required string? Body_Text { get; init; }

        public required string? Body_Html { get; init; }

        public required System.DateTime? Created_At_Local { get; init; }

        public required System.DateTime? Updated_At_Local { get; init; }

        /// <summary>
        /// Appends Subject to the data section of the base debugger display, so a record shows its
        /// subject after whatever the base class adds.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Subject);
        }

        static EmailCommunication Parser(DataReaderParserContext Context)
        {
            // Each column is addressed as "table.column", and Created_At_Local and
            // Updated_At_Local are each built from a date column and a time column in the same way
            // as Date_Local.
            return new EmailCommunication
            {
                Id = Context.TmId($"{EmailCommunicationId.TableName}.{EmailCommunicationId.PrimaryKeyName}"),
                ContactId = Context.TmContactId($"{EmailCommunicationId.TableName}.{EmailCommunicationId.ContactIdName}"),
                MatterId = Context.TmMatterId($"{EmailCommunicationId.TableName}.{EmailCommunicationId.MatterIdName}"),
                Date_Local = Context.TmDateTime($"{EmailCommunicationId.TableName}.{EmailCommunicationId.DateName}", $"{EmailCommunicationId.TableName}.{EmailCommunicationId.TimeName}").OldIsNull(),
                From_Address = Context.TryParseString($"{EmailCommunicationId.TableName}.{EmailCommunicationId.FromAddressName}", AllowNull: true),
                To_Address = Context.TryParseString($"{EmailCommunicationId.TableName}.{EmailCommunicationId.ToAddressName}", AllowNull: true),
                CC_Address = Context.TryParseString($"{EmailCommunicationId.TableName}.{EmailCommunicationId.CheckCopyAddressName}", AllowNull: true),
                BCC_Address = Context.TryParseString($"{EmailCommunicationId.TableName}.{EmailCommunicationId.BlindCheckCopyAddressName}", AllowNull: true),
                Primary_Staff_Initials = Context.Primary_Staff_Initials($"{EmailCommunicationId.TableName}.{EmailCommunicationId.PrimaryStaffInitials}"),
                Subject = Context.TryParseString($"{EmailCommunicationId.TableName}.{EmailCommunicationId.SubjectName}", AllowNull: true),
                Body_Text = Context.TmMemo($"{EmailCommunicationId.TableName}.m_{EmailCommunicationId.ExtraInformationName}"),
                Body_Html = Context.TryParseString($"{EmailCommunicationId.TableName}.{EmailCommunicationId.BodyName}", AllowNull: true),
                Created_At_Local = Context.TmCreatedAt($"{EmailCommunicationId.TableName}.{EmailCommunicationId.CreateDateName}", $"{EmailCommunicationId.TableName}.{EmailCommunicationId.CreateTimeName}").OldIsNull(),
                Updated_At_Local = Context.TmUpdatedAt($"{EmailCommunicationId.TableName}.{EmailCommunicationId.ChangeDateName}", $"{EmailCommunicationId.TableName}.{EmailCommunicationId.ChangeTimeName}").OldIsNull()
            };
        }

        public static IAsyncEnumerable<EmailCommunication> ListAsync(System.String ConnectionString, DatabaseConnectionType ConnectionType, System.String Schema, CancellationToken Token = default)
        {
            // The schema string is placed into the SQL text unchanged, so it has to name the
            // schema that holds the comm table; every column is selected and Parser picks the ones
            // it needs by name.
            var SQL = $"SELECT * FROM {Schema}.comm";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
