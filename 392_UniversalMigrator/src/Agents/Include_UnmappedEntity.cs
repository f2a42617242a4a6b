#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Include option for unmapped entity packets from storage, built on PacketEngineOption. It
    /// adds no members, so equality, hashing and member printing all defer to the base, and
    /// ToString adds only the record's own name.
    /// </summary>
    public record Include_UnmappedEntity
        : PacketEngineOption<UniversalMigrator.Storage.UnmappedEntityPacket>,
          IEquatable<Include_UnmappedEntity>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_UnmappedEntity");
            stringBuilder.Append(value: " { ");
            // Prints "Include_UnmappedEntity { members }" when the base writes members, otherwise
            // "Include_UnmappedEntity { }" with no extra space.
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
        public virtual bool Equals(Include_UnmappedEntity? other)
        {
            // The same reference returns true immediately; every other case, null included, is
            // settled by the base comparison.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: ((PacketEngineOption<UniversalMigrator.Storage.UnmappedEntityPacket>?)other));
        }

        /// <inheritdoc />
        protected Include_UnmappedEntity(Include_UnmappedEntity original)
            : base(original: original)
        {
        }

        public Include_UnmappedEntity()
        {
        }
    }
}
