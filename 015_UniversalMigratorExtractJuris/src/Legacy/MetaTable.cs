/*
 * Represents one meta table row read from the legacy database, keyed by a Guid Id from
 * LegacyRecord. ListAsync hands MetaTableNames.ListSql and the private Parser to
 * LegacyParser.ListAsync, which uses Parser for each row. PrintMembers, GetHashCode, Equals and
 * the copy constructor each extend the base with Name, DisplayName and Description, so they must
 * change together when a property is added.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record MetaTable
        : LegacyRecord<Guid>
    {
        public required string Name { get; init; }
        public required string DisplayName { get; init; }
        public required string Description { get; init; }
        /// <summary>
        /// Returning typeof(MetaTable) means record equality treats only instances with this same
        /// contract as comparable.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(MetaTable);
            }
        }
        /// <summary>
        /// Appends Name to the inherited debugger data so the table can be identified while
        /// debugging.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
        }
        /// <summary>
        /// Column names come from MetaTableNames; the context's TryParse helpers decide what a
        /// missing or null column yields.
        /// </summary>
        private static MetaTable Parser(DataReaderParserContext Context)
        {
            return new MetaTable()
            {
                Id = Context.TryParseGuid(MetaTableNames.Id),
                Name = Context.TryParseString(MetaTableNames.Name),
                DisplayName = Context.TryParseString(MetaTableNames.DisplayName),
                Description = Context.TryParseString(MetaTableNames.Description),
            };
        }
        /// <summary>
        /// Cancellation goes through Token to LegacyParser.ListAsync, and this method adds no
        /// filtering or ordering of its own.
        /// </summary>
        public static IAsyncEnumerable<MetaTable> ListAsync(
            string ConnectionString,
            Storage.DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var sql = MetaTableNames.ListSql;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(MetaTable));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }
        /// <summary>
        /// Own members follow the base ones after ', ', and returning true makes ToString put a
        /// space before the closing brace.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Name = ");
            builder.Append((object?)Name);
            builder.Append(", ");
            builder.Append("DisplayName = ");
            builder.Append((object?)DisplayName);
            builder.Append(", ");
            builder.Append("Description = ");
            builder.Append((object?)Description);
            return true;
        }
        public override int GetHashCode()
        {
            return (((((base.GetHashCode() * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(DisplayName)) * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Description);
        }
        /// <summary>
        /// A reference match short-circuits; otherwise base equality and ordinal matches of all
        /// three strings are required.
        /// </summary>
        public virtual bool Equals(MetaTable? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                && EqualityComparer<string?>.Default.Equals(Name, other.Name)
                && EqualityComparer<string?>.Default.Equals(DisplayName, other.DisplayName)
                && EqualityComparer<string?>.Default.Equals(Description, other.Description));
        }
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected MetaTable(MetaTable original)
            : base(original)
        {
            Name = original.Name;
            DisplayName = original.DisplayName;
            Description = original.Description;
        }
        public MetaTable()
        {
        }
    }
}
