#nullable enable

using System;

namespace UniversalMigrator.Agents
{
    /// <summary>
    ///     Generate the custom object definition packet if the pattern is
    ///     found in the instance name of the custom object being written.   Useful if you
    ///     mis-assigned some attribute values.
    /// </summary>
    public record Include_CustomObjectDefinition_Name
        : Include_MatchOption,
          IEquatable<Include_CustomObjectDefinition_Name>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new();
            stringBuilder.Append("Include_CustomObjectDefinition_Name");
            stringBuilder.Append(value: " { ");
            // The match option members are printed by the base, and the space depends on whether
            // any were written.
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
            // The hash is inherited, since the pattern state lives in Include_MatchOption.
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public virtual bool Equals(Include_CustomObjectDefinition_Name? other)
        {
            // Equality compares only the inherited match settings after the reference check.
            return (object)this == (object?)other || base.Equals(other: ((Include_MatchOption?)other));
        }

        /// <inheritdoc />
        protected Include_CustomObjectDefinition_Name(Include_CustomObjectDefinition_Name original)
            : base(original: original)
        {
        }

        public Include_CustomObjectDefinition_Name()
        {
        }
    }

    /// <summary>
    /// This binds Resolve_MatchOption to the custom object definition pattern and keeps it apart
    /// from the unmapped entity name pattern.
    /// </summary>
    public class Include_CustomObjectDefinition_Name_Resolved
        : Resolve_MatchOption<Include_CustomObjectDefinition_Name>
    {
    }
}
