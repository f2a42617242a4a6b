/*
 * Describes a document file as it moves to and from a remote API. DocumentFileJson is the read
 * shape: init-only fields plus a DocumentFileForeignKeysJson of nullable linked ids.
 * DocumentFileRequest collects optional edits and turns them into an ExpandoObject payload when
 * its next content is requested.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public record
DocumentFileJson<TKey, TForeignKeys>
	: JsonBase<TKey, TForeignKeys>
	where TForeignKeys : DocumentFileForeignKeysJson, new()
{
	public string Name
	{
		get;
		init;
	}

	public string Status
	{
		get;
		init;
	}

	public string Keywords
	{
		get;
		init;
	}

	public string Summary
	{
		get;
		init;
	}

	public DateTimeOffset? CheckedOutTimestamp
	{
		get;
		init;
	} = default(DateTimeOffset?);

	public string CheckedOutTo
	{
		get;
		init;
	}

	public DateTimeOffset? CheckedOutEtaTimestamp
	{
		get;
		init;
	} = default(DateTimeOffset?);

	public string FileType
	{
		get;
		init;
	}

	public long? FileSize
	{
		get;
		init;
	} = default(long?);

	public string FileName
	{
		get;
		init;
	}

	public string Extension
	{
		get;
		init;
	}

	public string File
	{
		get;
		init;
	}

	[JsonConverter(typeof(global::System.Text.Json.Serialization.BoolJsonConverter_TF))]
	public bool IsDeleted
	{
		// Read through the converter named in the attribute above, and left false when the JSON
		// has no such field.
		get;
		init;
	} = false;

	public string SharepointUrl
	{
		get;
		init;
	}

	public override global::System.DisplayBuilder GetDebuggerDisplayBuilder (global::System.DisplayBuilder Builder)
	{
		// Adds Name and then Status after the base debugger text, so this order sets the order in
		// which they are shown.
		return
			base.GetDebuggerDisplayBuilder(Builder)
				.Add(Name)
				.Add(Status)
			;
	}
}

public record
DocumentFileForeignKeysJson
	: ForeignKeysJson
{
	public long? Action
	{
		get;
		init;
	} = default(long?);

	public long? Folder
	{
		get;
		init;
	} = default(long?);

	public long? File
	{
		get;
		init;
	} = default(long?);

	public long? Participant
	{
		get;
		init;
	} = default(long?);

	public long? CreatedBy
	{
		get;
		init;
	} = default(long?);

	public long? CheckedOutBy
	{
		get;
		init;
	} = default(long?);

	public long? DocumentTemplate
	{
		get;
		init;
	} = default(long?);

}

public class
DocumentFileRequest
	: RequestBase
{
	public Optional<string> Name {get; set;} = new Optional<string>();

	public Optional<string> Summary {get; set;} = new Optional<string>();

	public Optional<bool?> Is_Deleted {get; set;} = new Optional<bool?>();

	public Optional<long?> Matter_Id {get; set;} = new Optional<long?>();

	public Optional<long?> Folder_Id {get; set;} = new Optional<long?>();

	public Optional<string> DocumentContent_Id {get; set;} = new Optional<string>();

	protected override
	object
	GetNextContent
		()
	{
		// Matter_Id and Folder_Id go to the keys links.action and links.folder and are passed
		// through StringValue. DocumentContent_Id is already a string, so it is written to
		// links.file without that formatter.
		return new System.Dynamic.ExpandoObject()
			.AddProperty(Name, "name")
			.AddProperty(Summary, "summary")
			.AddProperty(Is_Deleted, "isDeleted")
			.AddProperty(Matter_Id, "links.action", StringValue<long?>, true)
			.AddProperty(Folder_Id, "links.folder", StringValue<long?>, true)
			.AddProperty(DocumentContent_Id, "links.file")
		;
	}

}
