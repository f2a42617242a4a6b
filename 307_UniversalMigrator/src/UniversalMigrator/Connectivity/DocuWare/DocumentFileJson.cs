/*
 * Describes one document read from JSON: its title, content type, size, timestamps, cabinet,
 * version status, links and index fields. Links and fields go through their own converters into
 * name-keyed dictionaries, and the debugger view adds the title and version status to the base
 * display.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DocuWare;

public record DocumentFileJson : JsonRecord<long>
{
	public string Title { get; init; }

	public string ContentType { get; init; }

	[JsonPropertyName("FileSize")]
	public long EstimatedFileSize { get; init; }

	public string CreatedAt { get; init; }

	public string LastModified { get; init; }

	public string FileCabinetId { get; init; }

	public DocumentFileJsonVersionStatus VersionStatus { get; init; }

	[JsonConverter(typeof(LinkJsonConverter))]
	public ImmutableDictionary<string, LinkJson> Links { get; init; }

	/// <summary>
	/// Fields arrive as a JSON array and come out keyed by field name, ignoring case.
	/// </summary>
	[JsonConverter(typeof(DocumentFileJsonFieldJsonConverter))]
	public ImmutableDictionary<string, DocumentFileJsonField> Fields { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data
				.Add(value: Title)
			.Status
				.Add(value: VersionStatus);
}
