/*
 * A record that extends its base with two string fields bound to the JSON keys tso_Bar_Number__c
 * and tso_Middle_Initial__c, and includes them in printing, equality, hashing and copying. Every
 * override handles the base first and then these two fields in declaration order.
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
    public record UserJson : SalesForceBase.Json.UserJsonBase
    {
        [JsonPropertyName("tso_Bar_Number__c")]
        public string tso_Bar_Number__c { get; init; }

        [JsonPropertyName("tso_Middle_Initial__c")]
        public string tso_Middle_Initial__c { get; init; }

        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("UserJson");
            text.Append(" { ");
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(UserJson);

        /// <summary>
        /// Prints ", tso_Bar_Number__c = X, tso_Middle_Initial__c = Y" after the base members, and
        /// the leading comma is skipped when the base printed nothing.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if(base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("tso_Bar_Number__c");
            builder.Append(" = ");
            // A null field appends nothing, so it prints as an empty value after " = ".
            builder.Append((object?)this.tso_Bar_Number__c);
            builder.Append(", ");
            builder.Append("tso_Middle_Initial__c");
            builder.Append(" = ");
            builder.Append((object?)this.tso_Middle_Initial__c);
            // Returns true since members were written, which makes ToString add a space before
            // "}".
            return true;
        }

        /// <summary>
        /// Folds in the base hash, then the bar number, then the middle initial, multiplying by
        /// -1521134295 before each add. A null field adds 0, and overflow wraps under the default
        /// unchecked arithmetic.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode()
                                              * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this
                                                  .tso_Bar_Number__c))
                                             * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this
                                                 .tso_Middle_Initial__c);

        /// <summary>
        /// A reference match short-circuits to true; otherwise base equality must hold before the
        /// two fields are compared ordinally, with two nulls counted as equal.
        /// </summary>
        public virtual bool Equals(UserJson? other) => (object)this == other
                                                       || base.Equals(other)
                                                       && EqualityComparer<string>.Default.Equals(
                                                           this.tso_Bar_Number__c,
                                                           other.tso_Bar_Number__c) &&
                                                       EqualityComparer<string>.Default.Equals(
                                                           this.tso_Middle_Initial__c, other.tso_Middle_Initial__c);

        /// <summary>
        /// The base copies its own state first, and then both fields are carried over.
        /// </summary>
        protected UserJson(UserJson original) : base(original)
        {
            this.tso_Bar_Number__c = original.tso_Bar_Number__c;
            this.tso_Middle_Initial__c = original.tso_Middle_Initial__c;
        }

        public UserJson()
        {
        }
    }
}
