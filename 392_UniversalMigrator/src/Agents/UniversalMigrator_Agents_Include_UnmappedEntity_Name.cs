#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    /// <summary>
    ///     Generate the unmapped entity packet if the pattern is
    ///     found in the instance name of the entity being written.   Useful if you
    ///     mis-assigned some attribute values.
    /// </summary>
    public record Include_UnmappedEntity_Name
        : Include_MatchOption,
          IEquatable<Include_UnmappedEntity_Name>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_UnmappedEntity_Name");
            stringBuilder.Append(value: " { ");
            // The matching members are printed by Include_MatchOption; the space is written only
            // when any exist.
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
            // No state beyond the match option, so its hash is reused.
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public virtual bool Equals(Include_UnmappedEntity_Name? other)
        {
            // Two instances with the same match settings from the base compare equal.
            return (object)this == (object?)other || base.Equals(other: ((Include_MatchOption?)other));
        }

        /// <inheritdoc />
        protected Include_UnmappedEntity_Name(Include_UnmappedEntity_Name original)
            : base(original: original)
        {
        }

        public Include_UnmappedEntity_Name()
        {
        }
    }

    /// <summary>
    /// This binds Resolve_MatchOption to the unmapped entity name pattern, so that option resolves
    /// apart from the custom object one.
    /// </summary>
    public class Include_UnmappedEntity_Name_Resolved
        : Resolve_MatchOption<Include_UnmappedEntity_Name>
    {
    }
}
