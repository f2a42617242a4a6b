/*
 * Groups the billed and unbilled time options under ActivityEngineOption, whose type arguments
 * choose the record used for each half. It holds no state itself, so equality, hashing and
 * printing come from the generic base, and ToString adds only the record's name.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_TimeActivity
        : ActivityEngineOption<Include_TimeActivity_Billed, Include_TimeActivity_Unbilled>,
          IEquatable<Include_TimeActivity>
    {
        public Include_TimeActivity()
        {
        }

        /// <summary>
        /// Either part may be omitted because each defaults to null; both are passed unchanged to
        /// the base constructor.
        /// </summary>
        public Include_TimeActivity(Include_TimeActivity_Billed? Billed = null, Include_TimeActivity_Unbilled? Unbilled = null)
            : base(Billed: Billed, Unbilled: Unbilled)
        {
        }

        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_TimeActivity");
            stringBuilder.Append(value: " { ");
            // The space is added only when members were written, so an empty listing reads
            // "Include_TimeActivity { }".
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
        public virtual bool Equals(Include_TimeActivity? other)
        {
            // After the reference check, the cast picks the generic base's typed Equals overload.
            return (object)this == (object?)other ||
                   base.Equals(
                       other: (
                           (ActivityEngineOption<Include_TimeActivity_Billed, Include_TimeActivity_Unbilled>?)other));
        }

        /// <inheritdoc />
        protected Include_TimeActivity(Include_TimeActivity original)
            : base(original: original)
        {
        }
    }
}
