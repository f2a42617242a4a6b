/*
 * Loads the JalravelMap table into records that pair an InternalId of some kind with a JalravelId,
 * turning the text type column into a DataDbType on the way. The record's Parser calls
 * DataDbTypes.Parse for each row, and ListAsync passes that Parser and a fixed SELECT to
 * LegacyParser.ListAsync. As in the other legacy records, ToString, PrintMembers, GetHashCode,
 * Equals and the copy constructor all list the three properties by hand and must change together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS0086

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
    /// <summary>
    /// Maps the InternalType text to a DataDbType without regard to case. It upper-cases with the
    /// invariant culture, so the match does not shift with the current culture.
    /// </summary>
    internal static class DataDbTypes
    {
        public static DataDbType Parse(String? Input)
        {
            // A null Input makes the switch value null, which matches no case and yields Unknown.
            // There is no trimming, so "client" maps to Client, but " client" or "Clients" yield
            // Unknown.
            switch (Input?.ToUpperInvariant())
            {
                case @"CLIENT": return DataDbType.Client;
                case @"EMPLOYEE": return DataDbType.Employee;
                case @"ENTITY": return DataDbType.Entity;
                case @"ROLE": return DataDbType.Role;
                case @"MATTER": return DataDbType.Matter;
                default: return DataDbType.Unknown;
            }
        }
    }

    /// <summary>
    /// One row of JalravelMap, linking a legacy record id of a given type to its id in the
    /// document system.
    /// </summary>
    internal record JalravelMap : AuditRecord<Int64>
    {
        public required Int64 InternalId { get; init; }

        public required DataDbType InternalType { get; init; }

        public required Int64 JalravelId { get; init; }

        /// <summary>
        /// Shows the record type and the InternalId to JalravelId pair so a mapping can be
        /// recognised at a glance in the debugger.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Type.Add(InternalType).Data.AddMapping(InternalId, JalravelId);
        }

        /// <summary>
        /// InternalId and JalravelId keep zero as a real value here, unlike the nullable foreign
        /// keys elsewhere, since both are required non-null longs.
        /// </summary>
        static JalravelMap Parser(DataReaderParserContext Context)
        {
            var DataGridJalravelMapID = Context.TryParseLong("Id");

            // InternalType is stored as text and parsed here, so any unmatched text becomes
            // Unknown rather than failing the row.
            return new JalravelMap
            {
                Id = DataGridJalravelMapID,
                InternalId = Context.TryParseLong("InternalId")!,
                InternalType = DataDbTypes.Parse(Context.TryParseString("InternalType")!)!,
                JalravelId = Context.TryParseLong("JalravelId")!,

                UniqueId = Context.UniqueId(),
                Created_At = Context.CreatedOn(),
                Updated_At = Context.LastUpdatedOn(),
                Created_By_UserName = Context.CreatedBy(),
                Updated_By_UserName = Context.LastUpdatedBy(),
            };
        }

        public static IAsyncEnumerable<JalravelMap> ListAsync(
            string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Reads all mappings with no filter, so rows of every InternalType come back,
            // including those that parse to Unknown.
            const String SQL = "SELECT `Id`, `InternalId`, `InternalType`, `JalravelId`, `UniqueId`, `CreatedOn`, `CreatedBy`, `LastUpdatedOn`, `LastUpdatedBy` FROM `JalravelMap`";

            return LegacyParser.ListAsync<JalravelMap>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

        public override String ToString()
        {
            var Builder = new StringBuilder();

            Builder.Append(typeof(JalravelMap).FullName);
            Builder.Append(" { ");

            // PrintMembers always returns true, so a space always precedes the closing brace.
            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }

            Builder.Append('}');
            return Builder.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(InternalId)} = ");
            builder.Append(InternalId.ToString());
            builder.Append($", {nameof(InternalType)} = ");
            builder.Append(InternalType.ToString());
            builder.Append($", {nameof(JalravelId)} = ");
            builder.Append(JalravelId.ToString());

            return true;
        }

        public override Int32 GetHashCode()
        {
            int HashCode = base.GetHashCode();

            // Folds the base hash with InternalId, InternalType and JalravelId in that order,
            // using hash * -1521134295 + propertyHash. Reordering these steps changes the hash
            // values, but not equality.
            HashCode = HashCode * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.InternalId);
            HashCode = HashCode * -1521134295 + EqualityComparer<DataDbType>.Default.GetHashCode(this.InternalType);
            HashCode = HashCode * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(this.JalravelId);

            return HashCode;
        }

        public virtual Boolean Equals(JalravelMap? other)
        {
            // Two maps are equal if they are the same instance, or if base.Equals holds and all
            // three properties match.
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<Int64>.Default.Equals(this.InternalId, other.InternalId)
                && EqualityComparer<DataDbType>.Default.Equals(this.InternalType, other.InternalType)
                && EqualityComparer<Int64>.Default.Equals(this.JalravelId, other.JalravelId);
        }

        /// <summary>
        /// [SetsRequiredMembers] lets the compiler's clone for with expressions run this
        /// constructor without an initializer. It copies the three properties after the base copy.
        /// </summary>
        [SetsRequiredMembers]
        protected JalravelMap(JalravelMap original) : base(original)
        {
            InternalId = original.InternalId;
            InternalType = original.InternalType;
            JalravelId = original.JalravelId;
        }

        /// <summary>
        /// Kept explicit because the copy constructor removes the implicit parameterless
        /// constructor that Parser's initializer needs.
        /// </summary>
        public JalravelMap()
        {
        }
    }
}
