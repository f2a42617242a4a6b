/*
 * Loads the IdContainingDocumentFolder table into records of two longs, ParentId and FolderId,
 * with no Id of their own, since the base is the non-generic LegacyRecord. ListAsync gives
 * LegacyParser.ListAsync a Select * query and the static Parser, which reads each column by the
 * matching property name. Value equality, hashing, printing and the copy constructor are spelled
 * out by hand over both properties, and all of them need updating together.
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
    internal record IdContainingDocumentFolder
    (
    ) : LegacyRecord, IEquatable<IdContainingDocumentFolder>
    {
        /// <summary>
        /// Record equality checks this contract, so an IdContainingDocumentFolder never matches a
        /// different pair type holding the same two numbers.
        /// </summary>
        protected override Type EqualityContract => typeof(IdContainingDocumentFolder);

        public required long ParentId { get; init; }
        public required long FolderId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Returns the base builder unchanged, so neither id shows in the debugger display.
            return base.GetDebuggerDisplayBuilder(Builder)
            ;
        }

        static IdContainingDocumentFolder
        Parser(
            DataReaderParserContext Context
        )
        {
            // The columns are found through nameof, so they must be named ParentId and FolderId,
            // and renaming a property renames the column it reads.
            return new()
            {
                ParentId = Context.TryParseLong(nameof(ParentId)),
                FolderId = Context.TryParseLong(nameof(FolderId)),
            };
        }

        public static IAsyncEnumerable<IdContainingDocumentFolder>
        ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            var QueryString = @"Select * From IdContainingDocumentFolder";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
        }

        public override String
        ToString()
        {
            var StringBuilder = new StringBuilder();

            StringBuilder.Append(nameof(IdContainingDocumentFolder));
            StringBuilder.Append(" { ");

            // With nothing from the base, ParentId 5 and FolderId 9 print as
            // IdContainingDocumentFolder { ParentId = 5, FolderId = 9 }.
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

            builder.Append(nameof(ParentId));
            builder.Append(" = ");
            builder.Append(ParentId.ToString());
            builder.Append(", ");
            builder.Append(nameof(FolderId));
            builder.Append(" = ");
            builder.Append(FolderId.ToString());

            return true;
        }

        public override Int32
        GetHashCode(
        )
        {
            // Two rounds of multiply-and-add with wraparound. For example, a base hash of 0 with
            // ParentId 1 and FolderId 1 gives (0 + 1) * -1521134295 + 1 = -1521134294.
            return
                (base.GetHashCode() * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(ParentId)) * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(FolderId)
            ;
        }

        public virtual Boolean
        Equals(
            IdContainingDocumentFolder? other
        )
        {
            // Both ids are compared only after base.Equals accepts other, so a null other depends
            // on base.Equals returning false.
            return
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<long>.Default.Equals(ParentId, other.ParentId)
                && EqualityComparer<long>.Default.Equals(FolderId, other.FolderId)
            ;
        }

        /// <summary>
        /// Copy constructor used by with expressions. It sets both required properties so the
        /// compiler accepts it without an initializer.
        /// </summary>
        [SetsRequiredMembers]
        protected IdContainingDocumentFolder(
            IdContainingDocumentFolder original
        ) : base(original)
        {
            ParentId = original.ParentId;
            FolderId = original.FolderId;
        }
    }
}
