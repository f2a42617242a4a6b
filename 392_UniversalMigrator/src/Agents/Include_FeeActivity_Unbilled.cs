/*
 * Unbilled fee option: it inherits the rule that an activity is included only when the option is
 * enabled and its invoice id is blank. It has no members, so it differs from the unbilled time and
 * expense records only in type and printed name.
 */
#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    public record Include_FeeActivity_Unbilled
        : Include_UnbilledActivityEngineOption,
          IEquatable<Include_FeeActivity_Unbilled>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_FeeActivity_Unbilled");
            stringBuilder.Append(value: " { ");
            // With members the output is "Include_FeeActivity_Unbilled { members }"; with none,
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
        public virtual bool Equals(Include_FeeActivity_Unbilled? other)
        {
            // Reference equality comes first, then the unbilled base's comparison decides, because
            // no fields here take part.
            return (object)this == (object?)other ||
                   base.Equals(other: ((Include_UnbilledActivityEngineOption?)other));
        }

        /// <inheritdoc />
        protected Include_FeeActivity_Unbilled(Include_FeeActivity_Unbilled original)
            : base(original: original)
        {
        }

        public Include_FeeActivity_Unbilled()
        {
        }
    }
}
