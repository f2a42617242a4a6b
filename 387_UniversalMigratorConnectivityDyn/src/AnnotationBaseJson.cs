namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// A note, with the file attached to it when there is one (without its content).
/// </summary>
public record AnnotationBaseJson : AuditBaseJson, IHasFileSize
{
	[JsonPropertyName("annotationid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	public long? FileSize { get; init; }

	public string? FileName { get; init; }

	public string? MimeType { get; init; }
}
