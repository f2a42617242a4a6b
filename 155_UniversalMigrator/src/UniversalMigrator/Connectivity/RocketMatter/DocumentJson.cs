/*
 * Records that deserialize document API responses, one for a single document and one for a page;
 * each binds the inherited Data property to its own JSON key.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;


public record DocumentContentItemResponseJson : ItemResponseJson<DocumentContentJson>
{
	[JsonPropertyName("Document")]
	public override DocumentContentJson Data { init; get; }
}


public record DocumentContentListResponseJson : PageResponseJson<DocumentContentJson>
{
	[JsonPropertyName("Documents")]
	public override ImmutableArray<DocumentContentJson>? Data { init; get; }
}
