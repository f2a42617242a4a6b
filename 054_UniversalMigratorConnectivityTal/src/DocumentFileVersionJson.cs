/*
 * Record for one revision of a document, tied to its document through DocId and Rev.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record DocumentFileVersionJson : JsonBase<long>
{
	public long DocId { get; init; }
	public long Rev { get; init; }
	public string DocKey { get; init; }
	public DateTime UploadDate { get; init; }
	public long UploaderId { get; init; }
	public string UploaderType { get; init; }
	public long Size { get; init; }
	public UserJson Uploader { get; init; }
	public bool IsCurrent { get; init; }

	/// <summary>
	/// The debugger display shows the base data, then Rev as a name-value pair, then Size in the
	/// postfix section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddNameValue(nameof(Rev), Rev)
			.Postfix.AddExpression(Size);
	}
}
