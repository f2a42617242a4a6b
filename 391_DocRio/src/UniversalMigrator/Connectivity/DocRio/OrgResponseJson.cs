using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocRio {
	/// <summary>
	/// The organisation of the signed-in user: where its documents are served from, and its licences.
	/// </summary>
	public record OrgResponseJson : JsonRecord
	{
		/// <summary>
		/// The base of the organisation-scoped URIs.
		/// </summary>
		public String AwsApiPrefix { get; init; }

		/// <summary>
		/// Null when the organisation has none, which makes it unusable.
		/// </summary>
		public ImmutableArray<JsonElement>? Licenses { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.AwsApiPrefix);
	}
}
