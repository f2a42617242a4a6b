using System.Collections.Generic;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The document fields that a document library gives beside Clio's own (the first document agent
/// reads them): exhibits, lists of keywords and tags, lock states, renditions, the subject that
/// holds the document, its versions and custom field values. Clio leaves them out, so they are null
/// there.
/// </summary>
public partial record DocumentJson
{
	public long? Library_Id { get; init; }
	public string? Exhibit_Name { get; init; }
	public DateTimeOffset? Exhibit_Date { get; init; }
	public long? Case_Exhibit_Id { get; init; }
	public IReadOnlyList<string>? Keyword_List { get; init; }
	public IReadOnlyList<string>? Ad_Subject_List { get; init; }
	public DateTimeOffset? Add_Date { get; init; }
	public string? Title { get; init; }
	public string? Description { get; init; }
	public string? Access_Privilege { get; init; }
	public IReadOnlyList<string>? Alert_List { get; init; }
	public long? Case_Id { get; init; }
	public DocumentAttributeJson? Category { get; init; }
	public string? Content_Type { get; init; }
	public DateTimeOffset? Date_Last_Mod { get; init; }
	public long? Total_Size { get; init; }
	public DocumentAttributeJson? Document_Type { get; init; }
	public string? Extension_Alias { get; init; }
	public long? File_Size { get; init; }
	public DocumentAttributeJson? File_Type { get; init; }
	/// <summary>
	/// The folder that holds the document, by id and name.
	/// </summary>
	public DocumentAttributeJson? Folder { get; init; }
	public long? Matter_Id { get; init; }
	public string? MD5_Sum { get; init; }
	public DocumentAttributeJson? Reviewer_Assigned { get; init; }
	public long? Sequence { get; init; }
	public bool? Template { get; init; }
	public string? Template_Macro { get; init; }
	public IReadOnlyList<string>? Template_Tag_List { get; init; }
	public DateTimeOffset? Metadata_Changes_Locked_On { get; init; }
	public DateTimeOffset? Metadata_Locked_State_Date { get; init; }
	public string? Metadata_Locked_State_Time { get; init; }
	public DateTimeOffset? Content_Changes_Locked_On { get; init; }
	public DateTimeOffset? Content_Locked_State_Date { get; init; }
	public string? Content_Locked_State_Time { get; init; }
	public bool? Archived { get; init; }
	public bool? Downloadable { get; init; }
	public bool? Has_Renditions { get; init; }
	public bool? Is_Attachment { get; init; }
	public bool? Is_Email { get; init; }
	public bool? Is_Favorite { get; init; }
	public bool? Is_Full_Text_Available { get; init; }
	public bool? Is_Inactive { get; init; }
	public string? Live_Link { get; init; }
	public bool? Preferred_Rendition_On { get; init; }
	public bool? Share_On_Publish { get; init; }
	public bool? Starred { get; init; }
	/// <summary>
	/// The kind of record that holds the document (an associate, a case or a project).
	/// </summary>
	public string? Subject_Type { get; init; }
	public long? Subject_Id { get; init; }
	public IReadOnlyList<DocumentAttributeJson>? Author_List { get; init; }
	public IReadOnlyList<string>? Tag_List { get; init; }
	public IReadOnlyList<DocumentVersionJson>? Document_Versions { get; init; }
	public IReadOnlyList<CustomFieldValueJson>? Custom_Field_Values { get; init; }
}

/// <summary>
/// A named item that a library document names: its category, type, folder, reviewer or author.
/// </summary>
public record DocumentAttributeJson : JsonRecord
{
	public long? Id { get; init; }
	public string? Name { get; init; }
}

/// <summary>
/// The version fields that a document library gives beside Clio's own.
/// </summary>
public partial record DocumentVersionJson
{
	private readonly string? file_Name;
	private readonly long? file_Size;

	/// <summary>
	/// The version's file name; where none is given, <see cref="FileName"/>.
	/// </summary>
	public string? File_Name { get => file_Name ?? FileName; init => file_Name = value; }

	/// <summary>
	/// The version's length in bytes; where none is given, <see cref="Size"/>.
	/// </summary>
	public long? File_Size { get => file_Size ?? Size; init => file_Size = value; }

	public string? Locked_Action_Status { get; init; }
	public DateTimeOffset? Locked_On { get; init; }
	public long? Upload_Progress { get; init; }
	public string? MD5_Sum { get; init; }
	public string? File_Stream_Mode { get; init; }
	public string? File_Stream_Source_Path { get; init; }
	public string? File_Stream_Status { get; init; }
	public bool? Editable_Native { get; init; }
	public string? Native_Page_Orientation { get; init; }
	public string? Service_Copy_Status { get; init; }
}

/// <summary>
/// The folder fields that a document library gives beside Clio's own.
/// </summary>
public partial record FolderJson
{
	public string? Tab_Type { get; init; }
	public long? File_Count { get; init; }

	/// <summary>
	/// The folders that this folder holds, where the service lists them with it.
	/// </summary>
	public IReadOnlyList<FolderJson>? Folders { get; init; }

	/// <summary>
	/// This folder's path, one value (as <paramref name="Select"/> takes it from each folder) from
	/// the outermost folder that the service listed inside it down to this one: a folder lists
	/// only the folders inside it, so the path is this folder's alone where none is known above it.
	/// </summary>
	public IEnumerable<string> CreatePath(Func<FolderJson, string> Select) => [Select(this)];
}

/// <summary>
/// The typed values that a document library gives for a custom field beside its text value.
/// </summary>
public partial record CustomFieldValueJson
{
	public decimal? Decimal_Value { get; init; }
	public DateTimeOffset? Date_Value { get; init; }
}
