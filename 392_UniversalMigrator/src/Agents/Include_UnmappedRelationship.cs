#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Include option for unmapped relationship packets from storage, built on PacketEngineOption.
    /// It adds no members, so equality, hashing and member printing all defer to the base, and
    /// ToString adds only the record's own name.
    /// </summary>
    public record Include_UnmappedRelationship
        : PacketEngineOption<UniversalMigrator.Storage.UnmappedRelationshipPacket>,
          IEquatable<Include_UnmappedRelationship>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_UnmappedRelationship");
            stringBuilder.Append(value: " { ");
            // Prints "Include_UnmappedRelationship { members }" when the base writes members,
            // otherwise "Include_UnmappedRelationship { }" with no extra space.
            if (PrintMembers(builder: stringBuilder))
                stringBuilder.Append(value: ' ');
            stringBuilder.Append(value: '}');
            return stringBuilder.ToString();
        }

        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public virtual bool Equals(Include_UnmappedRelationship? other)
        {
            // The same reference returns true immediately; every other case, null included, is
            // settled by the base comparison.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: ((PacketEngineOption<UniversalMigrator.Storage.UnmappedRelationshipPacket>?)other));
        }

        /// <inheritdoc />
        protected Include_UnmappedRelationship(Include_UnmappedRelationship original)
            : base(original: original)
        {
        }

        /// <summary>
        /// Public and parameterless, so the option can be created without arguments; any state
        /// comes from the base.
        /// </summary>
        public Include_UnmappedRelationship()
        {
        }
    }
}
