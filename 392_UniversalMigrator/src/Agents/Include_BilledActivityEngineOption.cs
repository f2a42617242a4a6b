/*
 * Decides whether an activity that carries an invoice id is included: the option must be enabled
 * and the id must not be blank. The billed fee, time and expense records derive from it and add no
 * state of their own. Their printing, equality and hashing therefore all pass straight to
 * IncludeActivityEngineOption.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public abstract record Include_BilledActivityEngineOption
        : IncludeActivityEngineOption,
          IEquatable<Include_BilledActivityEngineOption>
    {
        /// <summary>Check to see if a "billed" activity type is to be inclued in the migration.</summary>
        /// <returns>True if packet is to be processed.</returns>
        public override bool Includes_Invoice(string InvoiceId)
        {
            // The && short-circuits, so a disabled option returns false without looking at
            // InvoiceId; an enabled option returns true only for a non-blank id.
            return IsEnabled() && InvoiceId.IsNotBlank();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_BilledActivityEngineOption");
            stringBuilder.Append(value: " { ");
            // PrintMembers returns true only when it wrote members, and only then is a space
            // added, giving "Name { members }" or "Name { }".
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
        public virtual bool Equals(Include_BilledActivityEngineOption? other)
        {
            // The same instance returns true at once; every other case is left to the base
            // comparison, since this record has no fields to compare.
            return (object)this == (object?)other || base.Equals(other: ((IncludeActivityEngineOption?)other));
        }

        /// <inheritdoc />
        protected Include_BilledActivityEngineOption(Include_BilledActivityEngineOption original)
            : base(original: original)
        {
        }

        /// <summary>
        /// Protected because the record is abstract, so only derived records reach it.
        /// </summary>
        protected Include_BilledActivityEngineOption()
        {
        }
    }
}
