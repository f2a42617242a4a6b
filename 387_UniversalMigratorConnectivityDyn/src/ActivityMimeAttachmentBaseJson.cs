namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// A file attached to an activity (e.g. an email), without its content.
/// </summary>
public record ActivityMimeAttachmentBaseJson : AuditBaseJson, IHasFileSize
{
	[JsonPropertyName("activitymimeattachmentid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	[JsonPropertyName("_objectid_value")]
	public string? Activity_Id { get; init; }

	public long? FileSize { get; init; }

	public string? FileName { get; init; }

	public string? MimeType { get; init; }
}
