/*
 * Maps one document entry to JSON: its ids, name, extension, version, size, timestamps, folder and
 * flag values, each bound to a camelCase key. Every property is required and init-only, so a
 * record is filled once by an object initializer or the serializer, and later changed only through
 * with expressions, which run the copy constructor. Text, hash and equality are written out by
 * hand. Each of them calls the base version and then walks the same properties in the same order.
 * The explicit IHasId implementation exposes DocumentId as the generic Id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial record DocumentFileJson
	: JsonRecord
		, IHasId<Int64>
{
	/// <summary>
	/// Every property is required, so callers must set all of them in an object initializer; this
	/// constructor only runs the base one.
	/// </summary>
	public DocumentFileJson()
		:
		base()
	{
	}

	/// <summary>
	/// Each property is copied by hand; this constructor replaces the one the compiler would
	/// generate, so a property added to the record but left out here keeps its default in clones
	/// made by with expressions.
	/// </summary>
	protected DocumentFileJson(DocumentFileJson original) : base(original)
	{
		DocumentId = original.DocumentId;
		DocumentGuid = original.DocumentGuid;
		IsDocumentInS3 = original.IsDocumentInS3;
		DocumentName = original.DocumentName;
		Version = original.Version;
		Size = original.Size;
		SizeInByte = original.SizeInByte;
		LastUpdateDate = original.LastUpdateDate;
		LastUpdatedBy = original.LastUpdatedBy;
		LastUpdatedById = original.LastUpdatedById;
		CreatedTime = original.CreatedTime;
		MatterId = original.MatterId;
		Link = original.Link;
		Extension = original.Extension;
		RowNumber = original.RowNumber;
		FolderId = original.FolderId;
		IsLocked = original.IsLocked;
		DocumentGroupId = original.DocumentGroupId;
		HasComment = original.HasComment;
		IsCurrent = original.IsCurrent;
		DocumentIconId = original.DocumentIconId;
		IsStarred = original.IsStarred;
		IsShared = original.IsShared;
		IsIndexed = original.IsIndexed;
	}

	#region Overrides of Object

	/// <summary>
	/// String concatenation treats null as empty, so a null DocumentName with Extension "pdf" shows
	/// as ".pdf", and two nulls show as ".".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(DocumentId)
			.Data.Add(DocumentName + "." + Extension);

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>
	/// A string that represents the current object.
	/// </returns>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(DocumentFileJson));
		builder.Append(value: ' ');
		builder.Append(value: '{');
		if (PrintMembers(builder: builder))
		{
			builder.Append(value: ' ');
		}
		builder.Append(value: '}');
		return builder.ToString();
	}

	#endregion
}

public partial record DocumentFileJson
{
	/// <summary>
	/// System.Text.Json treats required members as keys that must be present in the JSON; the
	/// nullable ones may still hold null.
	/// </summary>
	[JsonPropertyName(name: "documentId")] public required Int64 DocumentId { get; init; }
	/// <summary>
	/// DocumentGuid is kept as text, so its format is not checked by this record.
	/// </summary>
	[JsonPropertyName(name: "documentGuid")] public required String? DocumentGuid { get; init; }
	[JsonPropertyName(name: "isDocumentInS3")] public required Boolean IsDocumentInS3 { get; init; }
	[JsonPropertyName(name: "documentName")] public required String? DocumentName { get; init; }
	[JsonPropertyName(name: "version")] public required String? Version { get; init; }
	/// <summary>
	/// Size, SizeInByte and the date fields stay as raw strings; nothing in this record parses them
	/// into numbers or dates.
	/// </summary>
	[JsonPropertyName(name: "size")] public required String? Size { get; init; }
	[JsonPropertyName(name: "sizeInByte")] public required String? SizeInByte { get; init; }
	[JsonPropertyName(name: "lastUpdateDate")] public required String? LastUpdateDate { get; init; }
	[JsonPropertyName(name: "lastUpdatedBy")] public required String? LastUpdatedBy { get; init; }
	/// <summary>
	/// LastUpdatedById and FolderId are nullable, so a JSON null stays null instead of becoming
	/// zero.
	/// </summary>
	[JsonPropertyName(name: "lastUpdatedById")] public required Int64? LastUpdatedById { get; init; }
	[JsonPropertyName(name: "createdTime")] public required String? CreatedTime { get; init; }
	[JsonPropertyName(name: "matterId")] public required Int64 MatterId { get; init; }
	[JsonPropertyName(name: "link")] public required String? Link { get; init; }

	[JsonPropertyName(name: "extension")]
	public required String? Extension { get; init; }

	[JsonPropertyName(name: "rowNumber")] public required Int64 RowNumber { get; init; }
	[JsonPropertyName(name: "folderId")] public required Int64? FolderId { get; init; }
	[JsonPropertyName(name: "isLocked")] public required Boolean IsLocked { get; init; }
	[JsonPropertyName(name: "documentGroupId")] public required Int64 DocumentGroupId { get; init; }
	[JsonPropertyName(name: "hasComment")] public required Boolean HasComment { get; init; }
	[JsonPropertyName(name: "isCurrent")] public required Boolean IsCurrent { get; init; }
	/// <summary>
	/// The JSON key ends in upper-case ID, unlike the property name; the serializer matches names
	/// case-sensitively by default, so this attribute is what binds the key to the property.
	/// </summary>
	[JsonPropertyName(name: "documentIconID")] public required Int64 DocumentIconId { get; init; }
	[JsonPropertyName(name: "isStarred")] public required Boolean IsStarred { get; init; }
	[JsonPropertyName(name: "isShared")] public required Boolean IsShared { get; init; }
	[JsonPropertyName(name: "isIndexed")] public required Boolean IsIndexed { get; init; }

	#region Overrides of JsonRecord

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		// If the base printed anything, a comma separates it from DocumentId; the fields follow in
		// declaration order.
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}

		builder.Append(value: nameof(DocumentId));
		builder.Append(value: " = ");
		builder.Append(value: DocumentId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(DocumentGuid));
		builder.Append(value: " = ");
		// StringBuilder.Append with a null string adds nothing, so a null text field prints as
		// "Name = " with nothing after it.
		builder.Append(value: DocumentGuid);
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsDocumentInS3));
		builder.Append(value: " = ");
		builder.Append(value: IsDocumentInS3.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(DocumentName));
		builder.Append(value: " = ");
		builder.Append(value: DocumentName);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Version));
		builder.Append(value: " = ");
		builder.Append(value: Version);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Size));
		builder.Append(value: " = ");
		builder.Append(value: Size);
		builder.Append(value: ", ");
		builder.Append(value: nameof(SizeInByte));
		builder.Append(value: " = ");
		builder.Append(value: SizeInByte);
		builder.Append(value: ", ");
		builder.Append(value: nameof(LastUpdateDate));
		builder.Append(value: " = ");
		builder.Append(value: LastUpdateDate);
		builder.Append(value: ", ");
		builder.Append(value: nameof(LastUpdatedBy));
		builder.Append(value: " = ");
		builder.Append(value: LastUpdatedBy);
		builder.Append(value: ", ");
		builder.Append(value: nameof(LastUpdatedById));
		builder.Append(value: " = ");
		// Nullable ToString returns empty text for null, so a null LastUpdatedById prints the same
		// way as a null string.
		builder.Append(value: LastUpdatedById.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(CreatedTime));
		builder.Append(value: " = ");
		builder.Append(value: CreatedTime);
		builder.Append(value: ", ");
		builder.Append(value: nameof(MatterId));
		builder.Append(value: " = ");
		builder.Append(value: MatterId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Link));
		builder.Append(value: " = ");
		builder.Append(value: Link);
		builder.Append(value: ", ");
		builder.Append(value: nameof(Extension));
		builder.Append(value: " = ");
		builder.Append(value: Extension);
		builder.Append(value: ", ");
		builder.Append(value: nameof(RowNumber));
		builder.Append(value: " = ");
		builder.Append(value: RowNumber.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(FolderId));
		builder.Append(value: " = ");
		builder.Append(value: FolderId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsLocked));
		builder.Append(value: " = ");
		builder.Append(value: IsLocked.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(DocumentGroupId));
		builder.Append(value: " = ");
		builder.Append(value: DocumentGroupId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(HasComment));
		builder.Append(value: " = ");
		builder.Append(value: HasComment.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsCurrent));
		builder.Append(value: " = ");
		builder.Append(value: IsCurrent.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(DocumentIconId));
		builder.Append(value: " = ");
		builder.Append(value: DocumentIconId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsStarred));
		builder.Append(value: " = ");
		builder.Append(value: IsStarred.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsShared));
		builder.Append(value: " = ");
		builder.Append(value: IsShared.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(IsIndexed));
		builder.Append(value: " = ");
		builder.Append(value: IsIndexed.ToString());
		// The result is always true because this record's own members were printed, which makes
		// ToString put a space before the closing brace.
		return true;
	}

	public override Int32 GetHashCode()
	{
		// Starts from the base hash and folds in each member in turn as hash = hash * -1521134295
		// + memberHash. With a base hash of 0 and DocumentId 5, the first step gives 5, because a
		// small non-negative Int64 hashes to itself. The next step multiplies that 5 by
		// -1521134295, which wraps in the default unchecked context.
		var hash = base.GetHashCode();
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: DocumentId);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: DocumentGuid);
		// A Boolean hashes to 1 for true and 0 for false, and a null string or null nullable id
		// hashes to 0, so null and false fields still shift the running hash through the multiply.
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: IsDocumentInS3);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: DocumentName);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: Version);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: Size);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: SizeInByte);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: LastUpdateDate);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: LastUpdatedBy);
		hash = (hash * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(obj: LastUpdatedById);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: CreatedTime);
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: MatterId);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: Link);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: Extension);
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: RowNumber);
		hash = (hash * -1521134295) + EqualityComparer<Int64?>.Default.GetHashCode(obj: FolderId);
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: IsLocked);
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: DocumentGroupId);
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: HasComment);
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: IsCurrent);
		hash = (hash * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(obj: DocumentIconId);
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: IsStarred);
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: IsShared);
		hash = (hash * -1521134295) + EqualityComparer<Boolean>.Default.GetHashCode(obj: IsIndexed);
		return hash;
	}

	#endregion
}

public partial record DocumentFileJson
{
	#region Implementation of IHasId<out Int64>

	/// <summary>
	/// Explicit implementation: Id can be reached only through an IHasId&lt;Int64&gt; reference,
	/// where it returns DocumentId; on the record itself only DocumentId is visible.
	/// </summary>
	Int64 IHasId<Int64>.Id => DocumentId;

	#endregion
}

public partial record DocumentFileJson
	: IEquatable<DocumentFileJson>
{
	#region Overrides of JsonRecord

	/// <summary>
	/// Reports this exact type, so in comparisons that check the contract a DocumentFileJson does
	/// not equal an instance of another record type that has the same base values.
	/// </summary>
	protected override Type EqualityContract => typeof(DocumentFileJson);

	#endregion

	/// <summary>
	/// Returns true at once for the same instance. Otherwise the base comparison runs first and
	/// must reject null before any property of other is read. Every property is then compared in
	/// the same order GetHashCode uses, stopping at the first mismatch. Strings compare ordinally,
	/// so "Report" and "report" differ.
	/// </summary>
	public virtual Boolean Equals(DocumentFileJson? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<Int64>.Default.Equals(DocumentId, other.DocumentId) &&
		EqualityComparer<String?>.Default.Equals(DocumentGuid, other.DocumentGuid) &&
		EqualityComparer<Boolean>.Default.Equals(IsDocumentInS3, other.IsDocumentInS3) &&
		EqualityComparer<String?>.Default.Equals(DocumentName, other.DocumentName) &&
		EqualityComparer<String?>.Default.Equals(Version, other.Version) &&
		EqualityComparer<String?>.Default.Equals(Size, other.Size) &&
		EqualityComparer<String?>.Default.Equals(SizeInByte, other.SizeInByte) &&
		EqualityComparer<String?>.Default.Equals(LastUpdateDate, other.LastUpdateDate) &&
		EqualityComparer<String?>.Default.Equals(LastUpdatedBy, other.LastUpdatedBy) &&
		EqualityComparer<Int64?>.Default.Equals(LastUpdatedById, other.LastUpdatedById) &&
		EqualityComparer<String?>.Default.Equals(CreatedTime, other.CreatedTime) &&
		EqualityComparer<Int64>.Default.Equals(MatterId, other.MatterId) &&
		EqualityComparer<String?>.Default.Equals(Link, other.Link) &&
		EqualityComparer<String?>.Default.Equals(Extension, other.Extension) &&
		EqualityComparer<Int64>.Default.Equals(RowNumber, other.RowNumber) &&
		EqualityComparer<Int64?>.Default.Equals(FolderId, other.FolderId) &&
		EqualityComparer<Boolean>.Default.Equals(IsLocked, other.IsLocked) &&
		EqualityComparer<Int64>.Default.Equals(DocumentGroupId, other.DocumentGroupId) &&
		EqualityComparer<Boolean>.Default.Equals(HasComment, other.HasComment) &&
		EqualityComparer<Boolean>.Default.Equals(IsCurrent, other.IsCurrent) &&
		EqualityComparer<Int64>.Default.Equals(DocumentIconId, other.DocumentIconId) &&
		EqualityComparer<Boolean>.Default.Equals(IsStarred, other.IsStarred) &&
		EqualityComparer<Boolean>.Default.Equals(IsShared, other.IsShared) &&
		EqualityComparer<Boolean>.Default.Equals(IsIndexed, other.IsIndexed);
}
