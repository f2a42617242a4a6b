/*
 * Maps the JSON property named Channel onto the Data value declared by ResponseJson.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

record ChannelResponseJson : ResponseJson<ChannelJson>
{
	/// <inheritdoc/>
	[JsonPropertyName("Channel")]
	public override required ChannelJson Data { get; init; }
}
