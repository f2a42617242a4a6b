/*
 * A record with no extra members: ToString prints "ProfileJson { ... }" using the base's member
 * list, and equality, hashing and copying come from the base.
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
    public record ProfileJson : SalesForceBase.Json.ProfileJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ProfileJson");
            text.Append(" { ");
            // The separating space is written only when the base reports that it printed
            // something.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(ProfileJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        /// <summary>
        /// The hash comes from the base alone, matching the base-only equality.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(ProfileJson? other) => base.Equals(other);

        /// <summary>
        /// Copying is left entirely to the base copy constructor.
        /// </summary>
        protected ProfileJson(ProfileJson original) : base(original)
        {
        }

        public ProfileJson()
        {
        }
    }
}
