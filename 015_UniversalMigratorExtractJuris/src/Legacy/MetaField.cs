/*
 * Represents one meta field row read from the legacy database, keyed by a Guid Id from
 * LegacyRecord. ListAsync hands MetaFieldNames.ListSql and the private Parser to
 * LegacyParser.ListAsync, which uses Parser for each reader row. PrintMembers, GetHashCode, Equals
 * and the copy constructor each extend the base with MetaTableId, DisplayOrder, Name, Subject and
 * Description. Any new property must be added to all four.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record MetaField
        : LegacyRecord<Guid>
    {
        public required Guid MetaTableId { get; init; }
        public required long DisplayOrder { get; init; }
        public required string Name { get; init; }
        public required string Subject { get; init; }
        public required string Description { get; init; }
        /// <summary>
        /// Returning typeof(MetaField) makes record equality treat only instances with this
        /// contract as comparable, so a subtype overriding it never equals a plain MetaField.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(MetaField);
            }
        }
        /// <summary>
        /// Adds Name after the data the base builder already holds, so the debugger shows the
        /// field's name beside the inherited display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
        }
        /// <summary>
        /// Maps one row by column names from MetaFieldNames; the context's TryParse helpers decide
        /// what a missing or null column gives the required properties.
        /// </summary>
        private static MetaField Parser(DataReaderParserContext Context)
        {
            return new MetaField()
            {
                Id = Context.TryParseGuid(MetaFieldNames.Id),
                MetaTableId = Context.TryParseGuid(MetaFieldNames.MetaTableId),
                DisplayOrder = Context.TryParseLong(MetaFieldNames.DisplayOrder),
                Name = Context.TryParseString(MetaFieldNames.Name),
                Subject = Context.TryParseString(MetaFieldNames.Subject),
                Description = Context.TryParseString(MetaFieldNames.Description),
            };
        }
        /// <summary>
        /// Passes the connection details, token and Parser straight to LegacyParser.ListAsync, so
        /// reading and cancellation behave as that method does.
        /// </summary>
        public static IAsyncEnumerable<MetaField> ListAsync(
            string ConnectionString,
            Storage.DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var sql = MetaFieldNames.ListSql;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(MetaField));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }
        /// <summary>
        /// Writes the five own properties after the base members, adding ', ' only if the base
        /// wrote something, and always returns true so ToString puts a space before the brace.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("MetaTableId = ");
            builder.Append(MetaTableId.ToString());
            builder.Append(", ");
            builder.Append("DisplayOrder = ");
            builder.Append(DisplayOrder.ToString());
            builder.Append(", ");
            builder.Append("Name = ");
            builder.Append((object?)Name);
            builder.Append(", ");
            builder.Append("Subject = ");
            builder.Append((object?)Subject);
            builder.Append(", ");
            builder.Append("Description = ");
            builder.Append((object?)Description);
            return true;
        }
        /// <summary>
        /// Each step multiplies the running value by -1521134295 and adds the next property's hash,
        /// so swapping two property values changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((((base.GetHashCode() * -1521134295)
                + EqualityComparer<Guid>.Default.GetHashCode(MetaTableId)) * -1521134295)
                + EqualityComparer<long>.Default.GetHashCode(DisplayOrder)) * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Subject)) * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Description);
        }
        /// <summary>
        /// A reference match returns true at once; otherwise base equality must hold and all five
        /// properties must match, with strings compared ordinally.
        /// </summary>
        public virtual bool Equals(MetaField? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                && EqualityComparer<Guid>.Default.Equals(MetaTableId, other.MetaTableId)
                && EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder)
                && EqualityComparer<string?>.Default.Equals(Name, other.Name)
                && EqualityComparer<string?>.Default.Equals(Subject, other.Subject)
                && EqualityComparer<string?>.Default.Equals(Description, other.Description));
        }
        /// <summary>
        /// Copy constructor for with-expressions; it copies every own required property after the
        /// base copy, which SetsRequiredMembers relies on.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected MetaField(MetaField original)
            : base(original)
        {
            MetaTableId = original.MetaTableId;
            DisplayOrder = original.DisplayOrder;
            Name = original.Name;
            Subject = original.Subject;
            Description = original.Description;
        }
        public MetaField()
        {
        }
    }
}
