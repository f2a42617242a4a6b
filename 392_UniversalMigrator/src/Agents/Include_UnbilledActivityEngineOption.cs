/*
 * Decides whether an activity without an invoice id is included: the option must be enabled and
 * the id must be blank, the reverse of the billed check. The unbilled fee, time and expense
 * records derive from it with no state of their own. Their printing, equality and hashing
 * therefore pass through to IncludeActivityEngineOption.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public abstract record Include_UnbilledActivityEngineOption
        : IncludeActivityEngineOption,
          IEquatable<Include_UnbilledActivityEngineOption>
    {
        /// <summary>Check to see if a "unbilled" activity type is to be inclued in the migration.</summary>
        /// <returns>True if packet is to be processed.</returns>
        public override bool Includes_Invoice(string InvoiceId)
        {
            // The && stops at a disabled option, so InvoiceId is not examined then; with the
            // option enabled, a blank id gives true and any other id gives false.
            return IsEnabled() && InvoiceId.IsBlank();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_UnbilledActivityEngineOption");
            stringBuilder.Append(value: " { ");
            // The space before the brace is written only when members were printed, so an empty
            // listing reads "Include_UnbilledActivityEngineOption { }".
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
        public virtual bool Equals(Include_UnbilledActivityEngineOption? other)
        {
            // The same instance returns true at once; otherwise the base decides, since this
            // record adds no fields.
            return (object)this == (object?)other || base.Equals(other: ((IncludeActivityEngineOption?)other));
        }

        /// <inheritdoc />
        protected Include_UnbilledActivityEngineOption(Include_UnbilledActivityEngineOption original)
            : base(original: original)
        {
        }

        /// <summary>
        /// Protected because the record is abstract, so only derived records reach it.
        /// </summary>
        protected Include_UnbilledActivityEngineOption()
        {
        }
    }
}
