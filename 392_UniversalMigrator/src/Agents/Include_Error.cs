/*
 * Include option for error packets from storage, built on PacketEngineOption. It adds no members,
 * so equality, hashing and member printing all defer to the base, and ToString only puts its own
 * name in front.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_Error
        : PacketEngineOption<UniversalMigrator.Storage.ErrorPacket>,
          IEquatable<Include_Error>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_Error");
            stringBuilder.Append(value: " { ");
            // The output is "Include_Error { members }" when the base prints something, and
            // "Include_Error { }" when it prints nothing, because the trailing space is skipped.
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
        public virtual bool Equals(Include_Error? other)
        {
            // The same reference returns true straight away; all other cases, null included, go to
            // the base comparison.
            return (object)this == (object?)other ||
                   base.Equals(other: ((PacketEngineOption<UniversalMigrator.Storage.ErrorPacket>?)other));
        }

        /// <inheritdoc />
        protected Include_Error(Include_Error original)
            : base(original: original)
        {
        }

        public Include_Error()
        {
        }
    }
}
