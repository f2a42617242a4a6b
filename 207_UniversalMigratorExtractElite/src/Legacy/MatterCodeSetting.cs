/*
 * Defines one numbered setting slot of MatterCodeSettings, holding a PicklistId and a Required
 * flag under a long Id. It has no parser of its own; MatterCodeSettings.Parser creates every
 * instance. The printing, hashing and equality members cover the base record, then PicklistId,
 * then Required.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Mold.GeneratedResources;
using CT = Mold.GeneratedResources.Resources;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    internal record MatterCodeSetting : LegacyRecord<long>
    {
        public required string PicklistId { get; init; }

        public required bool Required { get; init; }

        protected override Type EqualityContract
        {
            get { return typeof(MatterCodeSetting); }
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Extends the base debugger display with PicklistId and the Required flag.
            return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(PicklistId).Status.IsRequired(Required);
        }

        public override string ToString()

        {
            var sb = new StringBuilder();
            sb.Append(CT.ape());
            sb.Append(CT.w());
            if (PrintMembers(sb))
            {
                sb.Append(CT.v());
            }

            sb.Append(CT.x());
            return sb.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(CT.y());
            }

            builder.Append(CT.apf());
            builder.Append(PicklistId);
            builder.Append(CT.apg());
            // bool.ToString writes True or False.
            builder.Append(Required.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Same multiply-and-add hash written as one expression: (base * -1521134295 +
                // hash(PicklistId)) * -1521134295 + hash(Required).
                return ((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(PicklistId)) *
                       -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Required);
            }
        }

        public virtual bool Equals(MatterCodeSetting? other)
        {
            return (object)this == other ||
                   (base.Equals((LegacyRecord<long>?)other) &&
                    EqualityComparer<string>.Default.Equals(PicklistId, other.PicklistId) &&
                    EqualityComparer<bool>.Default.Equals(Required, other.Required));
        }
    }
}
