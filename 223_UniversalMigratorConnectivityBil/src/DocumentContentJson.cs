namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents a document content record in Bill4Time's structure.
/// </summary>
public record DocumentContentJson : JsonBase<string>
{
	/// <summary>
	/// Document type
	/// </summary>
	public DocumentContentJsonType Type { get; init; }
	/// <summary>
	/// Document name
	/// </summary>
	public string Name { get; init; } = default!;
	/// <summary>
	/// Description of the document
	/// </summary>
	public string Description { get; init; } = default!;
	/// <summary>
	/// The type of the parent object
	/// </summary>
	public DocumentContentJsonType ParentType { get; init; }
	/// <summary>
	/// The ID of the parent object to which the document is attached.
	/// </summary>
	public long ParentId { get; init; }
	/// <summary>
	/// The file size
	/// </summary>
	public string? FileSize { get; init; }
	/// <summary>
	/// The creator's ID
	/// </summary>
	public long? CreatedBy { get; init; }
	/// <summary>
	/// The date created
	/// </summary>
	public DateTimeOffset CreatedDate { get; init; }

	/// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);
}
