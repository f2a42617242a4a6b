using System.Text;
namespace UniversalMigrator.Connectivity.CosmoLex.Json;
/// <summary>
/// Represents an attachment for CosmoLex communication
/// </summary>
public record CommunicationAttachmentJson : JsonBase, IHasId<string>
{
	/// <summary>
	/// The equality contract ties equality to this exact type, which also covers the Size and
	/// content fields.
	/// </summary>
	protected override Type EqualityContract => typeof(CommunicationAttachmentJson);

	/// <summary>
	/// The unique content id of the attached file. This id can be used to
	/// uniquely identify file downloads later.
	/// </summary>
	public string ContentId { get; init; } = String.Empty;

	/// <summary>
	/// The content type of the file
	/// </summary>
	public string? ContentType { get; init; }

	/// <summary>
	/// The original name of the file
	/// </summary>
	public string? FileName { get; init; }

	/// <summary>
	/// The size of the file in bytes
	/// </summary>
	public long Size { get; init; }

	/// <summary>
	/// Implemented explicitly, so Id is visible only through IHasId and always returns ContentId,
	/// which defaults to an empty string.
	/// </summary>
	string IHasId<string>.Id => ContentId;

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		// Size is formatted through "{0} byte(s)", so 2048 shows as "2048 byte(s)" after the file
		// name.
		return base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(ContentId).Data.Add(FileName).Postfix.AddExpression(Size, "{0} byte(s)");
	}

	public override string ToString()
	{
		var t = new StringBuilder();
		t.Append($"{nameof(CommunicationAttachmentJson)}");
		t.Append(" { ");
		if( PrintMembers(t) ) t.Append(' ');
		t.Append('}');
		return t.ToString();
	}

	protected override bool PrintMembers( StringBuilder builder )
	{
		if( base.PrintMembers(builder) ) builder.Append(", ");
		builder.Append("ContentId = ");
		builder.Append((object?)ContentId);
		builder.Append(", ContentType = ");
		// ContentType and FileName may be null, in which case only the label is printed.
		builder.Append((object?)ContentType);
		builder.Append(", FileName = ");
		builder.Append((object?)FileName);
		builder.Append(", Size = ");
		builder.Append(Size.ToString());
		return true;
	}
}
