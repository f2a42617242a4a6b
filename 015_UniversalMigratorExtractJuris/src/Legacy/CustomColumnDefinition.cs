/*
 * Holds one parsed custom column definition made of a column name, its kind and a length. The
 * members build value semantics on top of DisplayRecord. Each of them extends the base with
 * Column, Kind and Length, so a new property must be added to PrintMembers, GetHashCode, Equals
 * and the copy constructor together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal record CustomColumnDefinition
        : DisplayRecord
    {
        public required string Column { get; init; }
        public required CustomColumnDefinitionKind Kind { get; init; }
        public required long Length { get; init; }
        /// <summary>
        /// When the base prints nothing, a definition prints as CustomColumnDefinition { Column =
        /// Ref, Kind = Character, Length = 30 }.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(CustomColumnDefinition));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }
        /// <summary>
        /// Writes the three own members after any base members, adding ', ' only if the base wrote
        /// something, and always returns true so ToString adds a space before the brace.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Column = ");
            builder.Append((object?)Column);
            builder.Append(", ");
            builder.Append("Kind = ");
            builder.Append(Kind.ToString());
            builder.Append(", ");
            builder.Append("Length = ");
            builder.Append(Length.ToString());
            return true;
        }
        /// <summary>
        /// Each step multiplies the running hash by -1521134295 and adds the next member's hash, so
        /// member order matters.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((base.GetHashCode() * -1521134295)
                + EqualityComparer<string?>.Default.GetHashCode(Column)) * -1521134295)
                + EqualityComparer<CustomColumnDefinitionKind>.Default.GetHashCode(Kind)) * -1521134295)
                + EqualityComparer<long>.Default.GetHashCode(Length);
        }
        /// <summary>
        /// True for the same reference; otherwise base equality and all three members must match,
        /// with Column compared ordinally.
        /// </summary>
        public virtual bool Equals(CustomColumnDefinition? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                && EqualityComparer<string?>.Default.Equals(Column, other.Column)
                && EqualityComparer<CustomColumnDefinitionKind>.Default.Equals(Kind, other.Kind)
                && EqualityComparer<long>.Default.Equals(Length, other.Length));
        }
        /// <summary>
        /// Used by with-expressions; SetsRequiredMembers allows construction without an initializer
        /// because the required members are copied here.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected CustomColumnDefinition(CustomColumnDefinition original)
            : base(original)
        {
            Column = original.Column;
            Kind = original.Kind;
            Length = original.Length;
        }
        public CustomColumnDefinition()
        {
        }
    }
}
