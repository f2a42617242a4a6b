/*
 * Billed expense option: it inherits the rule that an activity counts only when the option is
 * enabled and its invoice id is not blank. It adds no members, so it differs from the billed fee
 * and time records only in its type and printed name.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_ExpenseActivity_Billed
        : Include_BilledActivityEngineOption,
          IEquatable<Include_ExpenseActivity_Billed>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_ExpenseActivity_Billed");
            stringBuilder.Append(value: " { ");
            // With members the output is "Include_ExpenseActivity_Billed { members }"; with none,
            // the trailing space is skipped.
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
        public virtual bool Equals(Include_ExpenseActivity_Billed? other)
        {
            // Reference equality comes first, then the billed base's comparison decides, because
            // no fields of this record take part.
            return (object)this == (object?)other ||
                   base.Equals(other: ((Include_BilledActivityEngineOption?)other));
        }

        /// <inheritdoc />
        protected Include_ExpenseActivity_Billed(Include_ExpenseActivity_Billed original)
            : base(original: original)
        {
        }

        public Include_ExpenseActivity_Billed()
        {
        }
    }
}
