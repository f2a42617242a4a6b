#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Include option for physical folder packets from storage, built on PacketEngineOption. It
    /// adds no members, so equality, hashing and member printing all defer to the base, and
    /// ToString adds only the record's own name.
    /// </summary>
    public record Include_PhysicalFolder
        : PacketEngineOption<UniversalMigrator.Storage.PhysicalFolderPacket>,
          IEquatable<Include_PhysicalFolder>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_PhysicalFolder");
            stringBuilder.Append(value: " { ");
            // Prints "Include_PhysicalFolder { members }" when the base writes members, otherwise
            // "Include_PhysicalFolder { }" with no extra space.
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
        public virtual bool Equals(Include_PhysicalFolder? other)
        {
            // The same reference returns true immediately; every other case, null included, is
            // settled by the base comparison.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: ((PacketEngineOption<UniversalMigrator.Storage.PhysicalFolderPacket>?)other));
        }

        /// <inheritdoc />
        protected Include_PhysicalFolder(Include_PhysicalFolder original)
            : base(original: original)
        {
        }

        public Include_PhysicalFolder()
        {
        }
    }
}
