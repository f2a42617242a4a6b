/*
 * Groups the billed and unbilled fee options under ActivityEngineOption, whose type arguments
 * choose the record used for each half. It holds no state itself, so equality, hashing and
 * printing come from the generic base, and ToString adds only the record's name.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_FeeActivity
        : ActivityEngineOption<Include_FeeActivity_Billed, Include_FeeActivity_Unbilled>,
          IEquatable<Include_FeeActivity>
    {
        public Include_FeeActivity()
        {
        }

        /// <summary>
        /// Either part may be omitted because each defaults to null; both are passed unchanged to
        /// the base constructor.
        /// </summary>
        public Include_FeeActivity(Include_FeeActivity_Billed? Billed = null, Include_FeeActivity_Unbilled? Unbilled = null)
            : base(Billed: Billed, Unbilled: Unbilled)
        {
        }

        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_FeeActivity");
            stringBuilder.Append(value: " { ");
            // The space is added only when members were written, so an empty listing reads
            // "Include_FeeActivity { }".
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
        public virtual bool Equals(Include_FeeActivity? other)
        {
            // After the reference check, the cast picks the generic base's typed Equals overload.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: ((ActivityEngineOption<Include_FeeActivity_Billed, Include_FeeActivity_Unbilled>?)other));
        }

        /// <inheritdoc />
        protected Include_FeeActivity(Include_FeeActivity original)
            : base(original: original)
        {
        }
    }
}
