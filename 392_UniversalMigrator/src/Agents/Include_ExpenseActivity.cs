/*
 * Groups the billed and unbilled expense options under ActivityEngineOption, whose two type
 * arguments fix which record handles each half. The record holds no state itself, so equality,
 * hashing and printing come from the generic base, and ToString adds only its own name.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_ExpenseActivity
        : ActivityEngineOption<Include_ExpenseActivity_Billed, Include_ExpenseActivity_Unbilled>,
          IEquatable<Include_ExpenseActivity>
    {
        public Include_ExpenseActivity()
        {
        }

        /// <summary>
        /// Both parts default to null, so either one or both may be left out; they are handed
        /// unchanged to the base constructor.
        /// </summary>
        public Include_ExpenseActivity(Include_ExpenseActivity_Billed? Billed = null, Include_ExpenseActivity_Unbilled? Unbilled = null)
            : base(Billed: Billed, Unbilled: Unbilled)
        {
        }

        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_ExpenseActivity");
            stringBuilder.Append(value: " { ");
            // The space before the closing brace is added only if members were printed, so an
            // empty listing prints as "Include_ExpenseActivity { }".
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
        public virtual bool Equals(Include_ExpenseActivity? other)
        {
            // The cast to the exact generic base type selects that base's typed Equals overload
            // once the reference check fails.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: (
                           (ActivityEngineOption<Include_ExpenseActivity_Billed, Include_ExpenseActivity_Unbilled
                           >?)
                           other));
        }

        /// <inheritdoc />
        protected Include_ExpenseActivity(Include_ExpenseActivity original)
            : base(original: original)
        {
        }
    }
}
