/*
 * A record that extends its base with two string fields bound to the JSON keys advpm__Category__c
 * and advpm__Matter__c. It folds both fields into printing, equality, hashing and copying. Each
 * override handles the base first, so base members come before these two in output, comparisons
 * and hashing.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

// ReSharper disable ConvertClosureToMethodGroup
// ReSharper disable StringLiteralTypo

namespace UniversalMigrator.Connectivity.Advologix.Json
{
    public record ContentVersionJson : SalesForceBase.Json.ContentVersionJsonBase
    {
        [JsonPropertyName("advpm__Category__c")]
        public string advpm__Category__c { get; init; }

        [JsonPropertyName("advpm__Matter__c")]
        public string advpm__Matter__c { get; init; }

        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ContentVersionJson");
            text.Append(" { ");
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(ContentVersionJson);

        /// <summary>
        /// The output looks like "ContentVersionJson { &lt;base members&gt;, advpm__Category__c =
        /// X, advpm__Matter__c = Y }", and the comma after the base part appears only if the base
        /// printed something.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if(base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("advpm__Category__c");
            builder.Append(" = ");
            // A null value appends nothing, which leaves "advpm__Category__c = " with an empty
            // value.
            builder.Append((object?)this.advpm__Category__c);
            builder.Append(", ");
            builder.Append("advpm__Matter__c");
            builder.Append(" = ");
            builder.Append((object?)this.advpm__Matter__c);
            // This always returns true because two members were written, so ToString adds the
            // space before the closing brace.
            return true;
        }

        /// <summary>
        /// With base hash h and field hashes a and b, the result is (h * -1521134295 + a) *
        /// -1521134295 + b. A null field contributes 0, and under the default unchecked arithmetic
        /// an overflow wraps instead of throwing.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode()
                                              * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this
                                                  .advpm__Category__c))
                                             * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this
                                                 .advpm__Matter__c);

        /// <summary>
        /// The &amp;&amp; operator binds tighter than ||, so a reference match returns true at once
        /// and the fields are compared only after base.Equals succeeds. Strings compare ordinally,
        /// and two nulls count as equal.
        /// </summary>
        public virtual bool Equals(ContentVersionJson? other) => (object)this == other
                                                                 || base.Equals(other)
                                                                 && EqualityComparer<string>.Default.Equals(
                                                                     this.advpm__Category__c,
                                                                     other.advpm__Category__c) &&
                                                                 EqualityComparer<string>.Default.Equals(
                                                                     this.advpm__Matter__c, other.advpm__Matter__c);

        /// <summary>
        /// The base copies its own members first, and then both fields are carried over.
        /// </summary>
        protected ContentVersionJson(ContentVersionJson original) : base(original)
        {
            this.advpm__Category__c = original.advpm__Category__c;
            this.advpm__Matter__c = original.advpm__Matter__c;
        }

        public ContentVersionJson()
        {
        }
    }
}
