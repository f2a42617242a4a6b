/*
 * Reads the DocumentFolderContainingDocumentFolder table into records that pair a ParentFolderId
 * with a ChildFolderId. The records have no Id, because the base is the non-generic LegacyRecord.
 * ListAsync passes a Select * query and the static Parser to LegacyParser.ListAsync, and Parser
 * reads both columns by the property names through nameof. Equality, hashing, printing and copying
 * are hand-written over the two ids, so a new property has to be added to each of them.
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
    internal record DocumentFolderContainingDocumentFolder
    (
    ) : LegacyRecord, IEquatable<DocumentFolderContainingDocumentFolder>
    {
        /// <summary>
        /// Record equality compares this contract, so these pairs differ from the other pair record
        /// types even when the numbers match.
        /// </summary>
        protected override Type EqualityContract => typeof(DocumentFolderContainingDocumentFolder);

        public required long ParentFolderId { get; init; }
        public required long ChildFolderId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Nothing is added to the base builder, so the debugger display has no ids in it.
            return base.GetDebuggerDisplayBuilder(Builder)
            ;
        }

        static DocumentFolderContainingDocumentFolder
        Parser(
            DataReaderParserContext Context
        )
        {
            // nameof ties the column names to the property names, so renaming ParentFolderId or
            // ChildFolderId also changes which column is read.
            return new()
            {
                ParentFolderId = Context.TryParseLong(nameof(ParentFolderId)),
                ChildFolderId = Context.TryParseLong(nameof(ChildFolderId)),
            };
        }

        public static IAsyncEnumerable<DocumentFolderContainingDocumentFolder>
        ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            var QueryString = @"Select * From DocumentFolderContainingDocumentFolder";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
        }

        public override String
        ToString()
        {
            var StringBuilder = new StringBuilder();

            StringBuilder.Append(nameof(DocumentFolderContainingDocumentFolder));
            StringBuilder.Append(" { ");

            // PrintMembers always returns true, so the output ends with a space and a closing
            // brace, as in DocumentFolderContainingDocumentFolder { ParentFolderId = 1,
            // ChildFolderId = 2 } when the base adds nothing.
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
            builder.Append(nameof(ChildFolderId));
            builder.Append(" = ");
            builder.Append(ChildFolderId.ToString());

            return true;
        }

        public override Int32
        GetHashCode(
        )
        {
            // Parent and child are mixed in different positions of the chain. With a base hash of
            // 0, parent 0 and child 7 hash to 7, while parent 7 and child 0 hash to -2058005473
            // after wrapping.
            return
                (base.GetHashCode() * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(ParentFolderId)) * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(ChildFolderId)
            ;
        }

        public virtual Boolean
        Equals(
            DocumentFolderContainingDocumentFolder? other
        )
        {
            // Compares both ids after base.Equals succeeds, so the reversed pair (child, parent)
            // is a different value.
            return
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<long>.Default.Equals(ParentFolderId, other.ParentFolderId)
                && EqualityComparer<long>.Default.Equals(ChildFolderId, other.ChildFolderId)
            ;
        }

        /// <summary>
        /// Copy constructor behind with expressions, copying both ids after the base constructor.
        /// </summary>
        [SetsRequiredMembers]
        protected DocumentFolderContainingDocumentFolder(
            DocumentFolderContainingDocumentFolder original
        ) : base(original)
        {
            ParentFolderId = original.ParentFolderId;
            ChildFolderId = original.ChildFolderId;
        }
    }
}
