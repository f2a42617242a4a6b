/*
 * Maps each row of the legacy documents-files query into a DocumentFile record, with ListAsync
 * handing Parser and the SQL text to the shared LegacyParser.ListAsync. Parser reads the deletion
 * date first because IsDeleted is derived from it, so both properties always come from the same
 * parsed value.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    partial record DocumentFile
    {
        /// <summary>
        /// Builds one DocumentFile from the current row. Nullable text columns are read with
        /// AllowNull, and each date goes through OldIsNull before it is stored.
        /// </summary>
        private static DocumentFile Parser(DataReaderParserContext Context)
        {
            // The date must be parsed before the initializer so the same value can feed both
            // Deleted_At and IsDeleted.
            DateTime? Deleted_At = Context.TryParseDateTime(Database.DeletedAt).OldIsNull();

            // True exactly when Deleted_At still has a value after OldIsNull. If that call yields
            // null, the record counts as not deleted even when the column held a date.
            Boolean IsDeleted = Deleted_At.HasValue;

            return new DocumentFile
            {
                Id = Context.TryParseLong(Database.ID),

                FileId = Context.TryParseString(Database.FileID, AllowNull: true),

                IsDeleted = IsDeleted,

                Description = Context.TryParseString(Database.Description, AllowNull: true),

                FileName = Context.TryParseString(Database.Filename, AllowNull: true),

                Note = Context.TryParseString(Database.Note, AllowNull: true),

                Version = Context.TryParseLong(Database.Version),

                Path = Context.TryParseString(Database.Path, AllowNull: true),

                Path_ci = Context.TryParseString(Database.Path_ci, AllowNull: true),

                SearchPath = Context.TryParseString(Database.SearchPath, AllowNull: true),

                Deleted_At = Deleted_At,

                Created_At = Context.TryParseDateTime(Database.CreatedAt).OldIsNull(),

                Created_By_UserReferenceCode = Context.TryParseString(Database.CreatedByUserReferenceCode, AllowNull: true),

                Updated_At = Context.TryParseDateTime(Database.UpdatedAt).OldIsNull(),
            };
        }

        /// <summary>
        /// Returns the async sequence from LegacyParser.ListAsync. The Parser method above is
        /// passed as the per-row mapping delegate, together with the connection details, the SQL
        /// and the cancellation token.
        /// </summary>
        public static IAsyncEnumerable<DocumentFile> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            String SQL = Database.SelectAllFromDocumentsFilesWhereDeletedAtIsNotNullString;

            return LegacyParser.ListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
