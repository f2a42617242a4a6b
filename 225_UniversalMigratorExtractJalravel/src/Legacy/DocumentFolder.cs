/*
 * Loads the DocumentFolder table as immutable records that hold only an Id and a Name. ListAsync
 * sends a Select * query with the static Parser to LegacyParser.ListAsync, which calls Parser to
 * build one record per row. Equality, hashing, printing and copying are written by hand around the
 * single Name property, and each of them must change if a property is added.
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
    internal record DocumentFolder
    (
    ) : LegacyRecord<long>, IEquatable<DocumentFolder>
    {
        /// <summary>
        /// Gives record equality this type's identity, so another derived type with an equal Name
        /// does not compare equal.
        /// </summary>
        protected override Type EqualityContract => typeof(DocumentFolder);

        public required String Name { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
            ;
        }

        static DocumentFolder
        Parser(
            DataReaderParserContext Context
        )
        {
            // The column read is named through nameof, so renaming Name changes the column too.
            // The ! only suppresses the nullable warning.
            return new()
            {
                Id = Context.Id(),
                Name = Context.TryParseString(nameof(Name))!,
            };
        }

        public static IAsyncEnumerable<DocumentFolder>
        ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            var QueryString = @"Select * From DocumentFolder";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
        }

        public override String
        ToString()
        {
            var StringBuilder = new StringBuilder();

            StringBuilder.Append(nameof(DocumentFolder));
            StringBuilder.Append(" { ");

            // With nothing from the base and Name Invoices, this yields DocumentFolder { Name =
            // Invoices }.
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

            builder.Append(nameof(Name));
            builder.Append(" = ");
            builder.Append(Name);

            return true;
        }

        public override Int32
        GetHashCode(
        )
        {
            // A null Name hashes to 0, so the result is then the base hash times -1521134295,
            // wrapping. For example, a base hash of 1 gives -1521134295.
            return
                base.GetHashCode() * -1521134295
                + EqualityComparer<String>.Default.GetHashCode(Name)
            ;
        }

        public virtual Boolean
        Equals(
            DocumentFolder? other
        )
        {
            // Name is compared only after base.Equals accepts other, so a null other relies on
            // base.Equals returning false.
            return
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<String>.Default.Equals(Name, other.Name)
            ;
        }

        /// <summary>
        /// Copy constructor for with expressions. It copies Name after the base constructor copies
        /// the inherited members.
        /// </summary>
        [SetsRequiredMembers]
        protected DocumentFolder(
            DocumentFolder original
        ) : base(original)
        {
            Name = original.Name;
        }
    }
}
