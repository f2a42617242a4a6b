/*
 * Reads the DocumentFolderContainingDocumentFile table, whose rows each hold a FolderId and a
 * DocumentFileId. The rows become records with no Id of their own, since the type derives from the
 * non-generic LegacyRecord. ListAsync feeds a Select * query and the static Parser to
 * LegacyParser.ListAsync. Parser maps the two columns onto ParentFolderId and ChildDocumentId, and
 * the hand-written Equals and GetHashCode compare that pair, so rows with the same pair match
 * whenever the base members match too.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    internal record DocumentFolderContainingDocumentFile
    (
    ) : LegacyRecord, IEquatable<DocumentFolderContainingDocumentFile>
    {
        /// <summary>
        /// Record equality compares this contract, which keeps these pairs from equalling other
        /// pair records with the same two numbers.
        /// </summary>
        protected override Type EqualityContract => typeof(DocumentFolderContainingDocumentFile);

        public required long ParentFolderId { get; init; }
        public required long ChildDocumentId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds nothing to the base builder, so the debugger shows only what LegacyRecord
            // contributes.
            return base.GetDebuggerDisplayBuilder(Builder)
            ;
        }

        static DocumentFolderContainingDocumentFile
        Parser(
            DataReaderParserContext Context
        )
        {
            // The column names are string literals that differ from the property names, so
            // renaming the properties leaves the columns read unchanged.
            return new()
            {
                ParentFolderId = Context.TryParseLong("FolderId"),
                ChildDocumentId = Context.TryParseLong("DocumentFileId"),
            };
        }

        public static IAsyncEnumerable<DocumentFolderContainingDocumentFile>
        ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            var QueryString = @"Select * From DocumentFolderContainingDocumentFile";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
        }

        public override String
        ToString()
        {
            var StringBuilder = new StringBuilder();

            StringBuilder.Append(nameof(DocumentFolderContainingDocumentFile));
            StringBuilder.Append(" { ");

            // With nothing from the base, ParentFolderId 3 and ChildDocumentId 8 give
            // DocumentFolderContainingDocumentFile { ParentFolderId = 3, ChildDocumentId = 8 }.
            if (PrintMembers(StringBuilder))
            {
                StringBuilder.Append(' ');
            }

            StringBuilder.Append('}');

            return StringBuilder.ToString();
        }

        protected override Boolean
        PrintMembers(
            StringBuilder builder
        )
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(ParentFolderId));
            builder.Append(" = ");
            builder.Append(ParentFolderId.ToString());
            builder.Append(", ");
            builder.Append(nameof(ChildDocumentId));
            builder.Append(" = ");
            builder.Append(ChildDocumentId.ToString());

            return true;
        }

        public override Int32
        GetHashCode(
        )
        {
            // With a base hash of 0, ParentFolderId 1 and ChildDocumentId 2 give (0 + 1) *
            // -1521134295 + 2 = -1521134293. Swapping the two values gives 1252698707 after int
            // wraparound, so the order of the pair affects the hash.
            return
                (base.GetHashCode() * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(ParentFolderId)) * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(ChildDocumentId)
            ;
        }

        public virtual Boolean
        Equals(
            DocumentFolderContainingDocumentFile? other
        )
        {
            // Both ids are compared only once base.Equals has accepted other, and this check must
            // stay consistent with GetHashCode for sets and dictionaries to work.
            return
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<long>.Default.Equals(ParentFolderId, other.ParentFolderId)
                && EqualityComparer<long>.Default.Equals(ChildDocumentId, other.ChildDocumentId)
            ;
        }

        /// <summary>
        /// Copy constructor for with expressions. Both ids are copied after the base copies its
        /// members, so a with that changes one id keeps the other.
        /// </summary>
        [SetsRequiredMembers]
        protected DocumentFolderContainingDocumentFile(
            DocumentFolderContainingDocumentFile original
        ) : base(original)
        {
            ParentFolderId = original.ParentFolderId;
            ChildDocumentId = original.ChildDocumentId;
        }
    }
}
