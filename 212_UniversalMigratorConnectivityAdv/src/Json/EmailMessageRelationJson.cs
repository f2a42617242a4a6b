/*
 * A record that contributes only a type name and an equality contract on top of its base; every
 * other record member, including the copy constructor, forwards unchanged.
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
    public record EmailMessageRelationJson : SalesForceBase.Json.EmailMessageRelationJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("EmailMessageRelationJson");
            text.Append(" { ");
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        /// <summary>
        /// Naming this type as the contract keeps it from equalling other records derived from the
        /// same base.
        /// </summary>
        protected override System.Type EqualityContract => typeof(EmailMessageRelationJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// There are no extra fields, so base equality is the whole comparison.
        /// </summary>
        public virtual bool Equals(EmailMessageRelationJson? other) => base.Equals(other);

        protected EmailMessageRelationJson(EmailMessageRelationJson original) : base(original)
        {
        }

        public EmailMessageRelationJson()
        {
        }
    }
}
