/*
 * Adds the amount, rate and unit values that expense activities carry on top of the shared
 * Activity_Abstract members, and extends text output, hashing and value equality so that these
 * three values take part in each. ToString, PrintMembers, GetHashCode and Equals each defer to the
 * base first. They then append or combine Amount, Rate and Units, always in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Framework;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
    internal abstract record ActivityExpense_Abstract : Activity_Abstract
    {
        public required decimal Amount { get; init; }
        public required decimal Rate { get; init; }
        public required decimal Units { get; init; }
        /// <summary>
        /// Forwards to the base unchanged, so the debugger display shows only what
        /// Activity_Abstract builds and none of the three decimal values.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ActivityExpense_Abstract));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder)) builder.Append(", ");
            // decimal.ToString() uses the current culture, so the decimal separator can differ
            // between machines. Scale is also kept, so 1.0m prints as 1.0 and 1.00m prints as
            // 1.00.
            builder.Append("Amount"); builder.Append(" = "); builder.Append(this.Amount.ToString()); builder.Append(", ");
            builder.Append("Rate"); builder.Append(" = "); builder.Append(this.Rate.ToString()); builder.Append(", ");
            builder.Append("Units"); builder.Append(" = "); builder.Append(this.Units.ToString());
            return true;
        }

        public override int GetHashCode() =>
            ((base.GetHashCode() * -1521134295 +
              EqualityComparer<decimal>.Default.GetHashCode(Amount)) * -1521134295 +
              EqualityComparer<decimal>.Default.GetHashCode(Rate)) * -1521134295 +
              EqualityComparer<decimal>.Default.GetHashCode(Units);

        /// <summary>
        /// Decimal comparison is by numeric value, so an Amount of 1.0m equals 1.00m even though
        /// ToString prints the two differently; the decimal hash agrees with this, so GetHashCode
        /// stays consistent.
        /// </summary>
        public virtual bool Equals(ActivityExpense_Abstract? other) =>
            ReferenceEquals(this, other) ||
              base.Equals(other) &&
              EqualityComparer<decimal>.Default.Equals(Amount, other.Amount) &&
              EqualityComparer<decimal>.Default.Equals(Rate, other.Rate) &&
              EqualityComparer<decimal>.Default.Equals(Units, other.Units);

        /// <summary>
        /// Copy constructor used by with-expressions. SetsRequiredMembers lets this constructor,
        /// and the derived copy constructors that chain to it, create an instance without an
        /// initializer that names every required member.
        /// </summary>
        [SetsRequiredMembers]
        protected ActivityExpense_Abstract(ActivityExpense_Abstract original) : base(original)
        {
            Amount = original.Amount;
            Rate = original.Rate;
            Units = original.Units;
        }

        protected ActivityExpense_Abstract()
        {
        }
    }
}
