/*
 * Pairs a meta field Guid with a UdfName, keyed by a Guid Id from LegacyRecord. ListAsync passes
 * MetaFieldIsUdfNames.ListSql and the private Parser to LegacyParser.ListAsync, and Parser maps
 * each row. Printing, hashing, equality and copying extend the base record with MetaFieldId and
 * UdfName.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record MetaFieldIsUdf
        : LegacyRecord<Guid>
    {
        public required Guid MetaFieldId { get; init; }
        public required string UdfName { get; init; }
        /// <summary>
        /// Returning typeof(MetaFieldIsUdf) limits record equality to instances sharing this
        /// contract.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(MetaFieldIsUdf);
            }
        }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(UdfName);
        }
        /// <summary>
        /// Reads the Id column once and stores it as both Id and MetaFieldId, so a parsed record
        /// always carries the same value in the two properties.
        /// </summary>
        private static MetaFieldIsUdf Parser(DataReaderParserContext Context)
        {
            var metaFieldId = Context.TryParseGuid(MetaFieldIsUdfNames.Id);
            return new MetaFieldIsUdf()
            {
                Id = metaFieldId,
                MetaFieldId = metaFieldId,
                UdfName = Context.TryParseString(MetaFieldIsUdfNames.UdfName),
            };
        }
        public static IAsyncEnumerable<MetaFieldIsUdf> ListAsync(
            string ConnectionString,
            Storage.DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var sql = MetaFieldIsUdfNames.ListSql;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(MetaFieldIsUdf));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("MetaFieldId = ");
            builder.Append(MetaFieldId.ToString());
            builder.Append(", ");
            builder.Append("UdfName = ");
            builder.Append((object?)UdfName);
            return true;
        }
        public override int GetHashCode()
        {
            // Multiplication binds before addition, so this is the same fold as in the other
            // records: multiply by -1521134295, add MetaFieldId's hash, then repeat for UdfName.
            return ((base.GetHashCode() * -1521134295)
                + EqualityComparer<Guid>.Default.GetHashCode(MetaFieldId)) * -1521134295
                + EqualityComparer<string?>.Default.GetHashCode(UdfName);
        }
        public virtual bool Equals(MetaFieldIsUdf? other)
        {
            // Because && binds tighter than ||, an instance that is not the same reference must
            // match the base, MetaFieldId and UdfName, despite the grouping.
            return ReferenceEquals(this, other) || (base.Equals(other)
                && EqualityComparer<Guid>.Default.Equals(MetaFieldId, other.MetaFieldId))
                && EqualityComparer<string?>.Default.Equals(UdfName, other.UdfName);
        }
        /// <summary>
        /// Copy constructor for with-expressions; it copies both own required properties after the
        /// base copy, which SetsRequiredMembers relies on.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected MetaFieldIsUdf(MetaFieldIsUdf original)
            : base(original)
        {
            MetaFieldId = original.MetaFieldId;
            UdfName = original.UdfName;
        }
        public MetaFieldIsUdf()
        {
        }
    }
}
