/*
 * Reads attachment rows and the links between attachments and expense entries from the legacy
 * ATTACHMENTS and ATTACHEXPENSES tables. Each record type's ListAsync passes its SQL and private
 * Parser to LegacyParser.ListAsync and returns an async stream ordered by RECORDID.
 * AttachmentTypes turns the numeric TYPEINDI column into an AttachmentType while Attachment rows
 * are parsed.
 */
namespace UniversalMigrator.Extract.Juris.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    using Framework;

    internal static class AttachmentTypes
    {
        /// <summary>
        /// Maps 0 to File and 1 to Log; any other value, including null (for example 7 or a missing
        /// TYPEINDI), becomes Unknown instead of failing.
        /// </summary>
        public static AttachmentType Parse(Int64? Input)
        {
            return
                Input switch
                {
                    0 => AttachmentType.File,
                    1 => AttachmentType.Log,
                    _ => AttachmentType.Unknown,
                };
        }
    }

    internal record Attachment
      : LegacyRecord<Int64>
    {
        public required String Name { get; init; }

        public required AttachmentType Type { get; init; }

        /// <summary>
        /// Filled from the BLOBATTACH column through TryParseTemporaryFile, so the attachment body
        /// is held as a TemporaryFile rather than in a property value.
        /// </summary>
        public required TemporaryFile Content { get; init; }

        /// <summary>
        /// Unlike the other properties this one is optional and nullable; the parsed NTSCREATEDON
        /// value passes through DefaultIsNull with default(DateTime) before being stored.
        /// </summary>
        public DateTime? Created_At_Local { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return
                base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(this.Type)
                .Data.Add(this.Name);
        }

        /// <summary>
        /// Column names read here must match the SELECT list in ListAsync.
        /// </summary>
        private static Attachment Parser(DataReaderParserContext Context)
        {
            return new Attachment
            {
                Id = Context.TryParseLong("RECORDID"),
                Type = AttachmentTypes.Parse(Context.TryParseLong("TYPEINDI")),
                Name = Context.TryParseString("WORKFILE", DiscardEmpty: true),
                Content = Context.TryParseTemporaryFile("BLOBATTACH"),
                Created_At_Local = Context.TryParseDateTime("NTSCREATEDON").DefaultIsNull(default(DateTime))
            };
        }

        /// <summary>
        /// Selects every attachment row with no filter, in ascending RECORDID order.
        /// </summary>
        public static IAsyncEnumerable<Attachment> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const String DecryptedSql =
                """
                SELECT
                    ATTACHMENTS.RECORDID,
                    ATTACHMENTS.TYPEINDI,
                    ATTACHMENTS.WORKFILE,
                    ATTACHMENTS.BLOBATTACH,
                    ATTACHMENTS.NTSCREATEDON
                FROM
                    ATTACHMENTS
                ORDER BY
                    RECORDID ASC
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, DecryptedSql, Token);
        }
    }

    /// <summary>
    /// A link row pairing an attachment id with an expense entry id, read from ATTACHEXPENSES, with
    /// its own RECORDID as Id.
    /// </summary>
    internal record AttachmentRelatedExpenseEntry
      : LegacyRecord<Int64>
    {
        public required Int64 AttachmentId { get; init; }

        public required Int64 ExpenseEntryId { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds nothing beyond the base display, so the two linked ids do not appear in the
            // debugger view.
            return
                base.GetDebuggerDisplayBuilder(Builder);
        }

        private static AttachmentRelatedExpenseEntry Parser(DataReaderParserContext Context)
        {
            return new AttachmentRelatedExpenseEntry
            {
                Id = Context.TryParseLong("RECORDID"),
                AttachmentId = Context.TryParseLong("ATTACHID"),
                ExpenseEntryId = Context.TryParseLong("EXPENSEID")
            };
        }

        /// <summary>
        /// Returns every link row, unfiltered, in ascending RECORDID order.
        /// </summary>
        public static IAsyncEnumerable<AttachmentRelatedExpenseEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const String ListAsyncSql =
                """
                SELECT
                    ATTACHEXPENSES.RECORDID,
                    ATTACHEXPENSES.ATTACHID,
                    ATTACHEXPENSES.EXPENSEID
                FROM
                    ATTACHEXPENSES
                ORDER BY
                    RECORDID ASC
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ListAsyncSql, Token);
        }
    }
}
