/*
 * Include option for physical document packets from storage, built on PacketEngineOption. It adds
 * no members, so equality, hashing and member printing all defer to the base, and ToString adds
 * only the record's own name.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_PhysicalDocument
        : PacketEngineOption<UniversalMigrator.Storage.PhysicalDocumentPacket>,
          IEquatable<Include_PhysicalDocument>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_PhysicalDocument");
            stringBuilder.Append(value: " { ");
            // Prints "Include_PhysicalDocument { members }" when the base writes members,
            // otherwise "Include_PhysicalDocument { }" with no extra space.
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
        public virtual bool Equals(Include_PhysicalDocument? other)
        {
            // The same reference returns true immediately; every other case, null included, is
            // settled by the base comparison.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: ((PacketEngineOption<UniversalMigrator.Storage.PhysicalDocumentPacket>?)other));
        }

        /// <inheritdoc />
        protected Include_PhysicalDocument(Include_PhysicalDocument original)
            : base(original: original)
        {
        }

        public Include_PhysicalDocument()
        {
        }
    }
}
