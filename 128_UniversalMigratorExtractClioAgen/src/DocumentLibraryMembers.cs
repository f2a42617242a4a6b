using System.Collections.Immutable;
using System.Text.Json.Serialization;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

/// <summary>
/// The kind of record that holds a library document.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<Location_Type>))]
internal enum Location_Type
{
	Associate,
	Matter,
	Project,
}

/// <summary>
/// The fields of its input that a record lacks, so that <see cref="DocumentLibraryMembers.WithMeta"/>
/// takes nothing for them from the input.
/// </summary>
[Flags]
internal enum MissingFields
{
	None = 0,
	Id = 1,
}

/// <summary>
/// A reference that a library document's records carry: the record that holds the document (an
/// associate, matter or project), the document that a version or field value belongs to, a folder
/// inside the document's folder, or an earlier version by its file name.
/// </summary>
internal sealed record ParentPacket
{
	public string? Associate_Id { get; init; }
	public string? Matter_Id { get; init; }
	public string? Project_Id { get; init; }
	public string? Document_Id { get; init; }
	public string? Name { get; init; }
	public string? Parent_Folder_Id { get; init; }
	public string? Folder_Tab_Type { get; init; }
	public long? File_Count { get; init; }
	public string? File_Name { get; init; }
}

/// <summary>
/// The references of one record (see <see cref="DocumentLibraryMembers"/>): each is kept in the
/// record's properties, and those that name the record's holder set its own link as well.
/// </summary>
internal sealed class PacketReferences(Packet Packet)
{
	public const string PropertyName = "References";

	public IReadOnlyList<ParentPacket> Items => (Packet as IHasProperties)?.GetProperty<List<ParentPacket>>(PropertyName) ?? [];

	/// <summary>
	/// An associate holds a document as a contact, a matter or project as a matter; a document
	/// holds its versions and field values.
	/// </summary>
	public void Add(ParentPacket Reference)
	{
		switch (Packet)
		{
			case DocumentFilePacket File when Reference.Associate_Id.IsNotBlank():
				File.Parent = PolymorphicIds.From(Reference.Associate_Id, MigrationDbContextTables.ContactPacket);
				break;
			case DocumentFilePacket File when Reference.Matter_Id.IsNotBlank():
				File.Parent = PolymorphicIds.From(Reference.Matter_Id, MigrationDbContextTables.MatterPacket);
				break;
			case DocumentFilePacket File when Reference.Project_Id.IsNotBlank():
				File.Parent = PolymorphicIds.From(Reference.Project_Id, MigrationDbContextTables.MatterPacket);
				break;
			case DocumentFileVersionPacket Version when Reference.Document_Id.IsNotBlank():
				Version.DocumentFile.Id = Reference.Document_Id;
				break;
			case CustomFieldValuePacket Value when Reference.Document_Id.IsNotBlank():
				Value.Parent = PolymorphicIds.From(Reference.Document_Id, MigrationDbContextTables.DocumentFilePacket);
				break;
		}
		if (Packet is IHasProperties Properties)
			Properties.SetProperty(PropertyName, Items.Append(Reference).ToList());
	}

	public void AddRange(IEnumerable<ParentPacket> References)
	{
		foreach (var Reference in References)
			Add(Reference);
	}
}

/// <summary>
/// The members by which the library document agent fills its records: those that the model holds
/// stand for its members; the others are kept in the record's properties by their own names.
/// </summary>
internal static class DocumentLibraryMembers
{
	extension(DocumentFilePacket Packet)
	{
		/// <summary>
		/// The folders above the document, joined by '/': the file's relative folder path.
		/// </summary>
		public string? Parent_Path { get => Packet.Folder.RelativePath; set => Packet.Folder.RelativePath = value ?? string.Empty; }

		/// <summary>
		/// When the document was added: the file's date.
		/// </summary>
		public DateTimeOffset? Add_Date { get => Packet.Date; set => Packet.Date = value; }

		public string? Library_Id { get => Packet.GetProperty<string?>("Library_Id"); set => Packet.SetProperty("Library_Id", value); }
		public string? Exhibit_Name { get => Packet.GetProperty<string?>("Exhibit_Name"); set => Packet.SetProperty("Exhibit_Name", value); }
		public DateTimeOffset? Exhibit_Date { get => Packet.GetProperty<DateTimeOffset?>("Exhibit_Date"); set => Packet.SetProperty("Exhibit_Date", value); }
		public long? Case_Exhibit_Id { get => Packet.GetProperty<long?>("Case_Exhibit_Id"); set => Packet.SetProperty("Case_Exhibit_Id", value); }
		public IReadOnlyList<string>? Keyword_List { get => Packet.GetProperty<IReadOnlyList<string>?>("Keyword_List"); set => Packet.SetProperty("Keyword_List", value); }
		public IReadOnlyList<string>? Ad_Subject_List { get => Packet.GetProperty<IReadOnlyList<string>?>("Ad_Subject_List"); set => Packet.SetProperty("Ad_Subject_List", value); }
		public string? Title { get => Packet.GetProperty<string?>("Title"); set => Packet.SetProperty("Title", value); }
		public string? Description { get => Packet.GetProperty<string?>("Description"); set => Packet.SetProperty("Description", value); }
		public string? Access_Privilege { get => Packet.GetProperty<string?>("Access_Privilege"); set => Packet.SetProperty("Access_Privilege", value); }
		public IReadOnlyList<string>? Alert_List { get => Packet.GetProperty<IReadOnlyList<string>?>("Alert_List"); set => Packet.SetProperty("Alert_List", value); }
		public long? Case_Id { get => Packet.GetProperty<long?>("Case_Id"); set => Packet.SetProperty("Case_Id", value); }
		public string? Category_Name { get => Packet.GetProperty<string?>("Category_Name"); set => Packet.SetProperty("Category_Name", value); }
		public string? Content_Type { get => Packet.GetProperty<string?>("Content_Type"); set => Packet.SetProperty("Content_Type", value); }
		public DateTimeOffset? Date_Last_Mod { get => Packet.GetProperty<DateTimeOffset?>("Date_Last_Mod"); set => Packet.SetProperty("Date_Last_Mod", value); }
		public long? Total_Size { get => Packet.GetProperty<long?>("Total_Size"); set => Packet.SetProperty("Total_Size", value); }
		public string? Document_Type_Name { get => Packet.GetProperty<string?>("Document_Type_Name"); set => Packet.SetProperty("Document_Type_Name", value); }
		public string? Extension_Alias { get => Packet.GetProperty<string?>("Extension_Alias"); set => Packet.SetProperty("Extension_Alias", value); }
		public long? File_Size { get => Packet.GetProperty<long?>("File_Size"); set => Packet.SetProperty("File_Size", value); }
		public string? File_Type_Name { get => Packet.GetProperty<string?>("File_Type_Name"); set => Packet.SetProperty("File_Type_Name", value); }
		public string? Folder_Name { get => Packet.GetProperty<string?>("Folder_Name"); set => Packet.SetProperty("Folder_Name", value); }
		public long? Matter_Id { get => Packet.GetProperty<long?>("Matter_Id"); set => Packet.SetProperty("Matter_Id", value); }
		public string? MD5_Sum { get => Packet.GetProperty<string?>("MD5_Sum"); set => Packet.SetProperty("MD5_Sum", value); }
		public string? Reviewer_Assigned_Name { get => Packet.GetProperty<string?>("Reviewer_Assigned_Name"); set => Packet.SetProperty("Reviewer_Assigned_Name", value); }
		public long? Sequence { get => Packet.GetProperty<long?>("Sequence"); set => Packet.SetProperty("Sequence", value); }
		public bool? Template { get => Packet.GetProperty<bool?>("Template"); set => Packet.SetProperty("Template", value); }
		public string? Template_Macro { get => Packet.GetProperty<string?>("Template_Macro"); set => Packet.SetProperty("Template_Macro", value); }
		public IReadOnlyList<string>? Template_Tag_List { get => Packet.GetProperty<IReadOnlyList<string>?>("Template_Tag_List"); set => Packet.SetProperty("Template_Tag_List", value); }
		public DateTimeOffset? Metadata_Changes_Locked_On { get => Packet.GetProperty<DateTimeOffset?>("Metadata_Changes_Locked_On"); set => Packet.SetProperty("Metadata_Changes_Locked_On", value); }
		public DateTimeOffset? Metadata_Locked_State_Date { get => Packet.GetProperty<DateTimeOffset?>("Metadata_Locked_State_Date"); set => Packet.SetProperty("Metadata_Locked_State_Date", value); }
		public string? Metadata_Locked_State_Time { get => Packet.GetProperty<string?>("Metadata_Locked_State_Time"); set => Packet.SetProperty("Metadata_Locked_State_Time", value); }
		public DateTimeOffset? Content_Changes_Locked_On { get => Packet.GetProperty<DateTimeOffset?>("Content_Changes_Locked_On"); set => Packet.SetProperty("Content_Changes_Locked_On", value); }
		public DateTimeOffset? Content_Locked_State_Date { get => Packet.GetProperty<DateTimeOffset?>("Content_Locked_State_Date"); set => Packet.SetProperty("Content_Locked_State_Date", value); }
		public string? Content_Locked_State_Time { get => Packet.GetProperty<string?>("Content_Locked_State_Time"); set => Packet.SetProperty("Content_Locked_State_Time", value); }
		public bool? Archived { get => Packet.GetProperty<bool?>("Archived"); set => Packet.SetProperty("Archived", value); }
		public bool? Downloadable { get => Packet.GetProperty<bool?>("Downloadable"); set => Packet.SetProperty("Downloadable", value); }
		public bool? Has_Renditions { get => Packet.GetProperty<bool?>("Has_Renditions"); set => Packet.SetProperty("Has_Renditions", value); }
		public bool? Is_Attachment { get => Packet.GetProperty<bool?>("Is_Attachment"); set => Packet.SetProperty("Is_Attachment", value); }
		public bool? Is_Email { get => Packet.GetProperty<bool?>("Is_Email"); set => Packet.SetProperty("Is_Email", value); }
		public bool? Is_Favorite { get => Packet.GetProperty<bool?>("Is_Favorite"); set => Packet.SetProperty("Is_Favorite", value); }
		public bool? Is_Full_Text_Available { get => Packet.GetProperty<bool?>("Is_Full_Text_Available"); set => Packet.SetProperty("Is_Full_Text_Available", value); }
		public bool? Is_Inactive { get => Packet.GetProperty<bool?>("Is_Inactive"); set => Packet.SetProperty("Is_Inactive", value); }
		public string? Live_Link { get => Packet.GetProperty<string?>("Live_Link"); set => Packet.SetProperty("Live_Link", value); }
		public bool? Preferred_Rendition_On { get => Packet.GetProperty<bool?>("Preferred_Rendition_On"); set => Packet.SetProperty("Preferred_Rendition_On", value); }
		public bool? Share_On_Publish { get => Packet.GetProperty<bool?>("Share_On_Publish"); set => Packet.SetProperty("Share_On_Publish", value); }
		public bool? Starred { get => Packet.GetProperty<bool?>("Starred"); set => Packet.SetProperty("Starred", value); }
		public Location_Type? Location_Type { get => Packet.GetProperty<Location_Type?>("Location_Type"); set => Packet.SetProperty("Location_Type", value); }
	}

	extension(DocumentFileVersionPacket Packet)
	{
		public string File_Version_Id { get => Packet.Id; set => Packet.Id = value ?? string.Empty; }

		/// <summary>
		/// The version's file name: the name of its file.
		/// </summary>
		public string? File_Name { get => Packet.File.Name; set => Packet.File.Name = value ?? string.Empty; }

		public string? Extension { get => Packet.File.Extension; set => Packet.File.Extension = value ?? string.Empty; }

		public long? Version_Number { get => Packet.DisplayOrder; set => Packet.DisplayOrder = value; }

		public long? File_Size { get => Packet.Meta.ContentSize; set => Packet.Meta.ContentSize = value; }

		public string? MD5_Sum { get => Packet.Meta.Signature.MD5; set => Packet.Meta.Signature.MD5 = value ?? string.Empty; }

		public string? Content_Type { get => Packet.GetProperty<string?>("Content_Type"); set => Packet.SetProperty("Content_Type", value); }
		public string? Exhibit_Name { get => Packet.GetProperty<string?>("Exhibit_Name"); set => Packet.SetProperty("Exhibit_Name", value); }
		public DateTimeOffset? Exhibit_Date { get => Packet.GetProperty<DateTimeOffset?>("Exhibit_Date"); set => Packet.SetProperty("Exhibit_Date", value); }
		public long? Case_Exhibit_Id { get => Packet.GetProperty<long?>("Case_Exhibit_Id"); set => Packet.SetProperty("Case_Exhibit_Id", value); }
		public string? Locked_Action_Status { get => Packet.GetProperty<string?>("Locked_Action_Status"); set => Packet.SetProperty("Locked_Action_Status", value); }
		public DateTimeOffset? Locked_On { get => Packet.GetProperty<DateTimeOffset?>("Locked_On"); set => Packet.SetProperty("Locked_On", value); }
		public long? Upload_Progress { get => Packet.GetProperty<long?>("Upload_Progress"); set => Packet.SetProperty("Upload_Progress", value); }
		public string? File_Stream_Mode { get => Packet.GetProperty<string?>("File_Stream_Mode"); set => Packet.SetProperty("File_Stream_Mode", value); }
		public string? File_Stream_Source_Path { get => Packet.GetProperty<string?>("File_Stream_Source_Path"); set => Packet.SetProperty("File_Stream_Source_Path", value); }
		public string? File_Stream_Status { get => Packet.GetProperty<string?>("File_Stream_Status"); set => Packet.SetProperty("File_Stream_Status", value); }
		public bool? Editable_Native { get => Packet.GetProperty<bool?>("Editable_Native"); set => Packet.SetProperty("Editable_Native", value); }
		public string? Native_Page_Orientation { get => Packet.GetProperty<string?>("Native_Page_Orientation"); set => Packet.SetProperty("Native_Page_Orientation", value); }
		public string? Service_Copy_Status { get => Packet.GetProperty<string?>("Service_Copy_Status"); set => Packet.SetProperty("Service_Copy_Status", value); }
	}

	extension(CustomFieldValuePacket Packet)
	{
		public string? Field_Value { get => Packet.Value; set => Packet.Value = value ?? string.Empty; }

		public string? Field_Name { get => Packet.GetProperty<string?>("Field_Name"); set => Packet.SetProperty("Field_Name", value); }
		public string? Field_Type { get => Packet.GetProperty<string?>("Field_Type"); set => Packet.SetProperty("Field_Type", value); }
		public string? Subject_Id { get => Packet.GetProperty<string?>("Subject_Id"); set => Packet.SetProperty("Subject_Id", value); }
		public string? Subject_Type { get => Packet.GetProperty<string?>("Subject_Type"); set => Packet.SetProperty("Subject_Type", value); }
	}

	extension<TPacket>(Frame<TPacket> Frame) where TPacket : Packet, IHasProperties, new()
	{
		/// <summary>
		/// The record's references (see <see cref="PacketReferences"/>).
		/// </summary>
		public PacketReferences References => new(Frame.Original);

		/// <summary>
		/// The record's tags, kept in its properties.
		/// </summary>
		public ImmutableArray<string> Tags
		{
			get => Frame.Original.GetProperty<ImmutableArray<string>?>("Tags") ?? [];
			set => Frame.Original.SetProperty("Tags", value.IsDefaultOrEmpty ? null : value.ToArray());
		}
	}

	extension(IdReferenceJson<long, CustomFieldDefinitionJson> Reference)
	{
		/// <summary>
		/// The field's name, where the service gives it with the reference.
		/// </summary>
		public string? Name => Reference.JsonExtensionData?.GetValueOrDefault("name") is { ValueKind: System.Text.Json.JsonValueKind.String } Value ? Value.GetString() : null;

		/// <summary>
		/// The field's type, where the service gives it with the reference.
		/// </summary>
		public string? Field_Type => Reference.JsonExtensionData?.GetValueOrDefault("field_type") is { ValueKind: System.Text.Json.JsonValueKind.String } Value ? Value.GetString() : null;
	}

	/// <summary>
	/// Whether the option is on; where it is not set, <paramref name="defaultValue"/>.
	/// </summary>
	public static bool IsEnabled(this IFlagOption? This, bool defaultValue) => This is not null ? This.IsEnabled() : defaultValue;

	/// <summary>
	/// The folder of this id, once the cache has read its folders; null for a null id or one that
	/// the cache does not hold.
	/// </summary>
	public static async Task<FolderJson?> GetByIdAsync(this FolderApiCache Cache, long? Id)
	{
		if (Id is not { } Key)
			return null;
		await Cache.WaitForInitializationAsync().DefaultAwait();
		return Cache.ById.TryGetValue(Key);
	}

	/// <summary>
	/// The record's created and updated dates from its input, as <see cref="AgentHelpers.WithMeta{T}(Frame{T}, IRecordBase?)"/>
	/// takes them; where the record has no id of its own and the input's id is not named missing,
	/// the record takes the input's id.
	/// </summary>
	public static Frame<T> WithMeta<T>(Frame<T> Output, IRecordBase? Input, params MissingFields[] Missing) where T : Packet, new()
	{
		Output.WithMeta(Input);
		var Flags = Missing.Aggregate(MissingFields.None, (x, y) => x | y);
		if (Output.Original.Id.IsBlank() && !Flags.HasFlag(MissingFields.Id) && Input is System.Data.IHasId HasId)
			Output.Original.Id = $"{HasId.Id}";
		return Output;
	}
}
