using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Clio;

namespace UniversalMigrator.Tests.Extract.Clio;

/// <summary>
/// The Clio extractor's document agent over a library document that the service lists with its
/// subject, folder, authors, tags, versions and custom field values.
/// </summary>
public sealed class ExtractClioDocumentTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly ClioService Service = new();

	public void Dispose()
	{
		Store.Dispose();
		Service.Dispose();
	}

	private const string Entry = """ "type":"Document","locked":false,"creator":{"id":1,"type":"ManageUser"},"parent":null,"matter":null,"contact":null,"document_category":null,"group":null """;

	private static string Version(long Id, long Number, bool Uploaded, string FileName)
		=> $$"""{"id":{{Id}},"etag":"v{{Id}}","document_id":12,"uuid":"u{{Id}}","put_url":"","fully_uploaded":{{(Uploaded ? "true" : "false")}},"filename":"{{FileName}}","size":{{Id * 10}},"version_number":{{Number}},"content_type":"application/msword","md5_sum":"md5-{{Id}}"}""";

	/// <summary>
	/// The document becomes a file under its case, in its folder's path, with the authors before
	/// its own tags; only the fully uploaded versions become versions, once each, in number order,
	/// and the earlier ones are named from the file; a custom field value falls back to its decimal
	/// value and belongs to the document.
	/// </summary>
	[Fact]
	public async Task Extract_LibraryDocument_WritesTheFileItsUploadedVersionsAndFieldValues()
	{
		Service.Listings["/api/v4/folders"] = $$$"""{"id":40,"etag":"f40","name":"Pleadings",{{{Entry.Replace("Document", "Folder")}}},"root":false,"folders":[{"id":41,"etag":"f41","name":"Exhibits",{{{Entry.Replace("Document", "Folder")}}},"tab_type":"Evidence","file_count":2}]}""";
		Service.Listings["/api/v4/documents"] = $$$"""{"id":12,"etag":"d12","name":"brief.v2.docx",{{{Entry}}},"subject_type":"CaseMgmt::Case","subject_id":9,"library_id":3,"title":"Brief","folder":{"id":40,"name":"Pleadings"},"author_list":[{"name":"Ann Lee"}],"tag_list":["draft"],"document_versions":[{{{Version(34, 2, true, "brief-2.docx")}}},{{{Version(33, 1, true, "brief-1.docx")}}},{{{Version(35, 3, false, "brief-3.docx")}}},{{{Version(34, 2, true, "brief-2.docx")}}}],"latest_document_version":{{{Version(34, 2, true, "brief-2.docx")}}},"custom_field_values":[{"id":"cf1","etag":"cf1","decimal_value":12.5,"custom_field":{"id":5,"name":"Fee","field_type":"numeric"}}]}""";
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true }, Historical = new() { Include = true } },
			Include_DocumentFileCustomFieldValue = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		using var Context = Store.Connect();
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("12", "brief.v2.docx", "docx", "9", MigrationDbContextTables.MatterPacket, "Pleadings"),
			(File.Id, File.Final.File.Name, File.Final.File.Extension, File.Final.Parent.Id, File.Final.Parent.Type, File.Final.Folder.RelativePath));
		Assert.Equal(("3", "Brief", "Matter"), (File.Final.GetProperty<string>("Library_Id"), File.Final.GetProperty<string>("Title"), File.Final.GetProperty<string>("Location_Type")));
		Assert.Equal(["Ann Lee", "draft"], File.Final.GetProperty<string[]>("Tags"));
		// The case, the folder inside the document's folder, and the earlier version by its file name.
		Assert.Equal([(null, "9", null, null), ("Exhibits", null, "41", null), (null, null, null, "brief-1.docx")],
			File.Final.GetProperty<List<Reference>>("References")!.Select(x => (x.Name, x.Matter_Id, x.Parent_Folder_Id, x.File_Name)));

		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder)
			.Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.DisplayOrder, x.Final.File.Name, x.Final.File.Extension, x.Final.Meta.ContentSize, x.Final.Meta.Signature.MD5));
		Assert.Equal([
			("12_Library_33", "12", (long?)1, "brief-1.docx", "docx", (long?)330, "md5-33"),
			("12_Library_34", "12", 2, "brief-2.docx", "docx", 340, "md5-34")], Versions);

		var Value = Assert.Single(await Context.DbSet<CustomFieldValuePacket>().ToListAsync());
		Assert.Equal(("12_5", "12.5", "12", MigrationDbContextTables.DocumentFilePacket, "Fee", "numeric"),
			(Value.Id, Value.Final.Value, Value.Final.Parent.Id, Value.Final.Parent.Type, Value.Final.GetProperty<string>("Field_Name"), Value.Final.GetProperty<string>("Field_Type")));
	}

	private sealed record Reference(string? Name, string? Matter_Id, string? Parent_Folder_Id, string? File_Name);
}
