/*
 * Narrows the generic API client info results record to UserJson and ApiClient, so it can be used
 * without type arguments. It can be made empty or by copying an existing generic result. Its text
 * form and equality stay tied to this concrete type.
 */
using System;
using System.Linq;
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Common.CenterBase.Agents
{
    /// <summary>
    /// Describes the results of <see cref="ApiClientAgent.GetInfo"/>.
    /// </summary>
    public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
    {
        /// <summary>
        /// Record equality compares this contract, so an instance of this record never equals a
        /// plain generic instance holding the same values.
        /// </summary>
        protected override Type EqualityContract => typeof(ApiClientInfoResults);

        /// <inheritdoc cref="ApiClientInfoResults()"/>
        public ApiClientInfoResults() :
            base()
        { }

        /// <inheritdoc cref="ApiClientInfoResults()"/>
        public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results) :
            base()
        {
            // All seven properties are taken from the source, so the new record shows the same
            // lookups and defaults as the result it wraps.
            this.ApiClients = Results.ApiClients;
            this.ByClient = Results.ByClient;
            this.ByUser = Results.ByUser;
            this.ByClients = Results.ByClients;
            this.ByUsers = Results.ByUsers;
            this.DefaultClient = Results.DefaultClient;
            this.DefaultUser = Results.DefaultUser;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("ApiClientInfoResults");
            builder.Append(" { ");
            // A true result means members were written, and the extra space balances the opening
            // brace, giving "ApiClientInfoResults { X = 1 }" or "ApiClientInfoResults { }".
            bool multiple = PrintMembers(builder);

            if (multiple)
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool Equals(ApiClientInfoResults? other)
        {
            // The reference check skips the member-wise comparison when both sides are the same
            // object.
            return (object)this == other || base.Equals(other);
        }
    }
}
