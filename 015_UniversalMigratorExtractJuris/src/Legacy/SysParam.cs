/*
 * Represents one SysParam row, keyed by its name and holding a numeric and a string value.
 * ListAsync passes SysParamNames.ListSql and the private Parser to LegacyParser.ListAsync, which
 * maps each row through Parser. PrintMembers, GetHashCode, Equals and the copy constructor extend
 * the base record with Name, Value_Long and Value_String and must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record SysParam
        : LegacyRecord<string>
    {
        public required string Name { get; init; }
        public required long Value_Long { get; init; }
        public required string Value_String { get; init; }
        protected override Type EqualityContract
        {
            get
            {
                return typeof(SysParam);
            }
        }
        /// <summary>
        /// Adds both values, numeric first, after the inherited debugger data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Value_Long)
                .Data.Add(Value_String);
        }
        /// <summary>
        /// Reads the name column once and uses it as both Id and Name, so a parsed record always
        /// has the two equal.
        /// </summary>
        private static SysParam Parser(DataReaderParserContext Context)
        {
            var name = Context.TryParseString(SysParamNames.Name);
            return new SysParam()
            {
                Id = name,
                Name = name,
                Value_Long = Context.TryParseLong(SysParamNames.Value_Long),
                Value_String = Context.TryParseString(SysParamNames.Value_String),
            };
        }
        /// <summary>
        /// The token and connection details pass straight to LegacyParser.ListAsync, with Parser as
        /// the row mapper.
        /// </summary>
        public static IAsyncEnumerable<SysParam> ListAsync(
            string ConnectionString,
            Storage.DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var sql = SysParamNames.ListSql;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(SysParam));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }
        /// <summary>
        /// Writes Name, Value_Long and Value_String after any base members and always returns true,
        /// so ToString ends with a space before the closing brace.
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
            builder.Append("Value_Long = ");
            builder.Append(Value_Long.ToString());
            builder.Append(", ");
            builder.Append("Value_String = ");
            builder.Append((object?)Value_String);
            return true;
        }
        /// <summary>
        /// The running hash is multiplied by -1521134295 before each member's hash is added, in
        /// declaration order.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((base.GetHashCode() * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295)
                + EqualityComparer<long>.Default.GetHashCode(Value_Long)) * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Value_String);
        }
        /// <summary>
        /// Equal when it is the same reference, or when base equality holds and all three members
        /// match, with strings compared ordinally.
        /// </summary>
        public virtual bool Equals(SysParam? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                && EqualityComparer<string?>.Default.Equals(Name, other.Name)
                && EqualityComparer<long>.Default.Equals(Value_Long, other.Value_Long)
                && EqualityComparer<string?>.Default.Equals(Value_String, other.Value_String));
        }
        /// <summary>
        /// Copy constructor for with-expressions; SetsRequiredMembers holds because all three own
        /// required properties are copied here.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected SysParam(SysParam original)
            : base(original)
        {
            Name = original.Name;
            Value_Long = original.Value_Long;
            Value_String = original.Value_String;
        }
        public SysParam()
        {
        }
    }
}
