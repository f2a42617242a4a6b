/*
 * Immutable record for one legacy document file row, keyed by a long through LegacyRecord<long>.
 * Every property is required and init-only, so the Parser in the companion file must set all of
 * them in one object initializer. Adding a property here therefore also means reading it there.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using UniversalMigrator.Storage.Legacy;

    /// <summary>
    /// <code>SELECT [DocID],[FileID],[filename],[deleted],[Description],[Filename],[CheckedOut],[Note],
    /// [status],[version],[ExtDetail1],[ExtDetail2],[ExtDetail3],[Path],[path_ci],[searchpath],[adatetime],
    /// [dtime],[Anum1],[Astr1],[secure],[unid],[CreatedDateTime],[CreatedByUserReferenceCode],[UpdatedDateTime],
    /// [DeletedDateTime] FROM [Documents_Files] WHERE deleted = '999999999999' AND [Deleted_At] IS NOT NULL</code>
    /// </summary>
    internal partial record DocumentFile
        : LegacyRecord<long>
    {
        public required String FileId { get; init; }

        /// <summary>
        /// Not read from its own column: the parser sets it from whether Deleted_At has a value, so
        /// the two stay consistent.
        /// </summary>
        public required Boolean IsDeleted { get; init; }

        public required String? Description { get; init; }

        public required String FileName { get; init; }

        public required String? Note { get; init; }

        public required Int64 Version { get; init; }

        public required String? Path { get; init; }

        public required String? Path_ci { get; init; }

        public required String? SearchPath { get; init; }

        /// <summary>
        /// Holds the value left after OldIsNull in the parser. IsDeleted is true exactly when this
        /// is non-null.
        /// </summary>
        public required DateTime? Deleted_At { get; init; }

        public required DateTime? Created_At { get; init; }

        public required String? Created_By_UserReferenceCode { get; init; }

        public required DateTime? Updated_At { get; init; }

        /// <summary>
        /// Extends the base debugger display by appending FileName to its data part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName);
        }
    }
}
