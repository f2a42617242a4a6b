/*
 * Box-specific results record over Box users and clients. It is built either empty or by copying
 * every lookup and default from a generic results instance.
 */
using System;
using System.Text;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;

using R = Box.Sdk.Gen.Schemas.UserFull;

namespace UniversalMigrator.Common.Box.Agents
{
	public record ApiClientInfoResults : ApiClientInfoResults<R, ApiClient>
	{
		/// <summary>
		/// Makes record equality treat this as its own type, so it never equals a base instance
		/// that holds the same values.
		/// </summary>
		protected override Type EqualityContract => typeof(ApiClientInfoResults);

		public ApiClientInfoResults()
		{
		}

		public ApiClientInfoResults(ApiClientInfoResults<R, ApiClient> Results)
		{
			ApiClients = Results.ApiClients;
			ByClient = Results.ByClient;
			ByUser = Results.ByUser;
			ByClients = Results.ByClients;
			ByUsers = Results.ByUsers;
			DefaultClient = Results.DefaultClient;
			DefaultUser = Results.DefaultUser;
		}

		public override string ToString()
		{
			// Prints the record's type name and then the base members inside braces.
			StringBuilder builder = new();
			builder.Append("ApiClientInfoResults");
			builder.Append(" { ");
			if (PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

		public override int GetHashCode() => base.GetHashCode();

		public virtual bool Equals(ApiClientInfoResults? other) => ReferenceEquals(this, other) || base.Equals(other);

		protected ApiClientInfoResults(ApiClientInfoResults original) : base(original)
		{
		}
	}
}
