/*
 * Maps rows of a legacy schema's Staff table into StaffGroupMember records, each carrying a Type
 * string and a parent/child pair of initials. ListAsync selects all columns,
 * LegacyParser.ListAsync runs the query, and Parser reads only the Type, ParentInitials and
 * ChildInitials columns from each row. Equality, hashing, printing and copying are spelled out by
 * hand over these three properties.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    record StaffGroupMember : LegacyRecord
    {
        /// <summary>
        /// Keeps equality from matching records of another type.
        /// </summary>
        protected override System.Type EqualityContract => typeof(StaffGroupMember);

        public required string Type { get; init; }

        public required string ParentInitials { get; init; }
        public required string ChildInitials { get; init; }

        /// <summary>
        /// The debugger shows Type and the parent-to-child mapping of initials.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.AddMapping(ParentInitials, ChildInitials)
            ;

        /// <summary>
        /// Columns are looked up by the property names.
        /// </summary>
        private static StaffGroupMember Parser(System.Data.DataReaderParserContext Context)
            => new()
            {
                Type = Context.TryParseString(nameof(Type),true),

                ParentInitials = Context.TryParseString(nameof(ParentInitials), true),
                ChildInitials = Context.TryParseString(nameof(ChildInitials), true),
            };

        public static IAsyncEnumerable<StaffGroupMember> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            string Schema,
            CancellationToken Token = default
            )
            {
                // Same query as Staff.ListAsync: every column of [Schema].[Staff], with ']'
                // doubled inside the schema name.
                var Query
                = $"""
                    SELECT * FROM [{Schema?.Replace("]", "]]")}].[Staff]
                    """
                    ;
                return LegacyParser.ListAsync<StaffGroupMember>(ConnectionString, ConnectionType, Parser, Query, Token);
            }

        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(nameof(StaffGroupMember));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes the base members, a comma only if there were any, then the three properties; it
        /// always returns true.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(Type)); builder.Append(" = "); builder.Append(Type);

            builder.Append(", "); builder.Append(nameof(ParentInitials)); builder.Append(" = "); builder.Append(ParentInitials);
            builder.Append(", "); builder.Append(nameof(ChildInitials)); builder.Append(" = "); builder.Append(ChildInitials);

            return true;
        }

        /// <summary>
        /// Combines the base hash with the same three properties Equals compares.
        /// </summary>
        public override int GetHashCode()
            => System.HashCode.Combine(
                base.GetHashCode(),
                Type,        
                ParentInitials,
                ChildInitials
                );
        /// <summary>
        /// Ordinal, null-tolerant string comparisons run only after base.Equals passes.
        /// </summary>
        public virtual bool Equals(StaffGroupMember? other)
            => ((object)this == other) || (base.Equals(other)
                && string.Equals(Type, other.Type)
                && string.Equals(ParentInitials, other.ParentInitials)
                && string.Equals(ChildInitials, other.ChildInitials) 
            );

        /// <summary>
        /// Copy constructor for with-expressions; SetsRequiredMembers lets it stand in for the
        /// required initializers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected StaffGroupMember(StaffGroupMember original) : base(original)
        {
            Type = original.Type;
            ParentInitials = original.ParentInitials;
            ChildInitials = original.ChildInitials;
        }
        public StaffGroupMember() { }


    }
}
