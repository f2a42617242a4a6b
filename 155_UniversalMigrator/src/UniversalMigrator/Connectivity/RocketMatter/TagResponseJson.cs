/*
 * Internal record for a JSON response body that carries a nullable array of tags.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

using System.Collections.Immutable;

internal record TagResponseJson : System.Text.Json.JsonRecord {
	public System.Nullable<ImmutableArray<TagJson>> Tags {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}
}
