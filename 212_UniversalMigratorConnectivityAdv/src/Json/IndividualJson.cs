/*
 * A record that inherits all its data from the base and only supplies the IndividualJson name for
 * printing and equality; the hash, equality and copy constructor are straight pass-throughs.
 */
#nullable enable

using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

// ReSharper disable ConvertClosureToMethodGroup
// ReSharper disable StringLiteralTypo

namespace UniversalMigrator.Connectivity.Advologix.Json
{
    public record IndividualJson : SalesForceBase.Json.IndividualJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("IndividualJson");
            text.Append(" { ");
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        /// <summary>
        /// Record equality checks this contract, which is how it tells an IndividualJson apart from
        /// other records of the same base.
        /// </summary>
        protected override System.Type EqualityContract => typeof(IndividualJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The typed Equals adds nothing, since there are no fields here to compare.
        /// </summary>
        public virtual bool Equals(IndividualJson? other) => base.Equals(other);

        protected IndividualJson(IndividualJson original) : base(original)
        {
        }

        public IndividualJson()
        {
        }
    }
}
