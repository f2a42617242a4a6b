/*
 * Reads every row of DocumentFileVersion into an immutable record. The record holds the Id, a
 * DocumentFileId, a Version number, a Name, an optional Size and an optional Updated_At. ListAsync
 * hands the query and the static Parser to LegacyParser.ListAsync, and Parser pulls each column by
 * the property's own name through nameof, so renaming a property changes the column it reads.
 * ToString, PrintMembers, GetHashCode, Equals and the copy constructor are written by hand and
 * each one names all five properties, so a new property needs adding in every one of them.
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
    internal record DocumentFileVersion
    (
    ) : LegacyRecord<long>, IEquatable<DocumentFileVersion>
    {
        /// <summary>
        /// Record equality compares this contract, so a DocumentFileVersion does not match a
        /// different derived record type that carries the same values.
        /// </summary>
        protected override Type EqualityContract => typeof(DocumentFileVersion);

        public required long DocumentFileId { get; init; }
        public required long Version { get; init; }
        public required string Name { get; init; }
        public required long? Size { get; init; }
        public required DateTimeOffset? Updated_At { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
            ;
        }

        static DocumentFileVersion
        Parser(
            DataReaderParserContext Context
        )
        {
            // Size and Updated_At are the only nullable members. Size passes the TryParseLong
            // result through DefaultIsNull, and Updated_At comes from TicksAsDateTimeOffset.
            // DocumentFileId and Version keep the plain long from TryParseLong, and the ! on Name
            // only silences the nullable warning.
            return new()
            {
                Id = Context.Id(),
                DocumentFileId = Context.TryParseLong(nameof(DocumentFileId)),
                Version = Context.TryParseLong(nameof(Version)),
                Name = Context.TryParseString(nameof(Name))!,
                Size = Context.TryParseLong(nameof(Size)).DefaultIsNull(),
                Updated_At = Context.TicksAsDateTimeOffset(nameof(Updated_At)),
            };
        }

        public static IAsyncEnumerable<DocumentFileVersion>
        ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            // Every column is selected, and Parser reads DocumentFileId, Version, Name, Size and
            // Updated_At from it by name.
            var QueryString = @"Select * From DocumentFileVersion;";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
        }

        public override String
        ToString()
        {
            var StringBuilder = new StringBuilder();

            StringBuilder.Append(nameof(DocumentFileVersion));
            StringBuilder.Append(" { ");

            // PrintMembers always returns true here, so the text always ends with a space and a
            // closing brace after the last member.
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

            builder.Append(nameof(DocumentFileId));
            builder.Append(" = ");
            builder.Append(DocumentFileId.ToString());
            builder.Append(", ");
            builder.Append(nameof(Version));
            builder.Append(" = ");
            builder.Append(Version.ToString());
            builder.Append(", ");
            builder.Append(nameof(Name));
            builder.Append(" = ");
            // Appending a null string adds nothing, so a null Name prints as Name = with nothing
            // after it.
            builder.Append(Name);
            builder.Append(", ");
            builder.Append(nameof(Size));
            builder.Append(" = ");
            // ToString on a long? with no value returns an empty string, so a missing Size prints
            // as Size = with nothing after it. Updated_At behaves the same way when it is null.
            builder.Append(Size.ToString());
            builder.Append(", ");
            builder.Append(nameof(Updated_At));
            builder.Append(" = ");
            builder.Append(Updated_At.ToString());

            return true;
        }

        public override Int32
        GetHashCode(
        )
        {
            // Multiply-and-add over five members in declaration order, wrapping on overflow. A
            // null Size or Updated_At hashes to 0, so swapping two values between fields generally
            // changes the result.
            return
                ((((base.GetHashCode() * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(DocumentFileId)) * -1521134295
                + EqualityComparer<long>.Default.GetHashCode(Version)) * -1521134295
                + EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295
                + EqualityComparer<long?>.Default.GetHashCode(Size)) * -1521134295
                + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At)
            ;
        }

        public virtual Boolean
        Equals(
            DocumentFileVersion? other
        )
        {
            // Two null Sizes or two null Updated_At values compare as equal. DateTimeOffset
            // equality compares the instant, so 10:00 +00:00 equals 12:00 +02:00, and the hash
            // above agrees because it uses the same comparer.
            return
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<long>.Default.Equals(DocumentFileId, other.DocumentFileId)
                && EqualityComparer<long>.Default.Equals(Version, other.Version)
                && EqualityComparer<string>.Default.Equals(Name, other.Name)
                && EqualityComparer<long?>.Default.Equals(Size, other.Size)
                && EqualityComparer<DateTimeOffset?>.Default.Equals(Updated_At, other.Updated_At)
            ;
        }

        /// <summary>
        /// Copy constructor behind with expressions. It must copy every property listed in Equals,
        /// or a copied record would no longer equal its source.
        /// </summary>
        [SetsRequiredMembers]
        protected DocumentFileVersion(
            DocumentFileVersion original
        ) : base(original)
        {
            DocumentFileId = original.DocumentFileId;
            Version = original.Version;
            Name = original.Name;
            Size = original.Size;
            Updated_At = original.Updated_At;
        }
    }
}
