using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LorraVex.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LorraVex;
using LegacyDatabase = UniversalMigrator.Extract.LorraVex.LegacyDatabase;

namespace UniversalMigrator.Tests.Extract.LorraVex;

/// <summary>
/// The LorraVex extractor. Its queries are SQL Server's or sit in text tables that are not in this
/// repository, so the legacy database hands the agents rows given as records, in place of its
/// readers; the agents convert them as a run does.
/// </summary>
public sealed class ExtractLorraVexTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static readonly DateTime At = new(2024, 1, 2);

	private sealed class Rows : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				new MatterCategory { Id = "3", Subject = "Injury", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
			}.ToAsyncEnumerable() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				new DocumentFile
				{
					Id = "D1", MatterId = 42, DocumentTypeId = null, DocumentCategoryId = "7", File_Name = "Report.final.pdf", File_Path = @"\\server\docs\r.pdf",
					DocumentType_Id = null, DocumentCategory_Id = "7", OneDriveItemId = null, Note_Subject = "Reviewed", Note_Description = "by counsel", Note_Summary = null,
					Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s2",
				},
			}.ToAsyncEnumerable() },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Include_MatterCategory = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MatterCategoriesAndDocumentFiles()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			x =>
			{
				x.RegisterInstance(new Rows { Connection = new() { ConnectionString = "", ConnectionType = DatabaseConnectionType.Sqlite } }).As<LegacyDatabase>();
				x.RegisterInstance(new Include_DocumentFile { Include = true });
				x.RegisterInstance(new Include_DocumentFileVersion_Latest { Include = true });
				x.RegisterInstance(new Include_DocumentFileNote { Include = true });
			},
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<MatterCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		using var Context = Store.Connect();
		var Category = Assert.Single(await Context.DbSet<MatterCategoryPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId(MigrationDbContextTables.MatterParticipantCategoryPacket, "3"), "Injury", "s1"), (Category.Id, Category.Final.Subject, Category.Final.Created.By.Id));

		// The file belongs to its matter, its one version is the content at the stored path, and
		// its note carries the stored subject and text.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Report.final", "pdf", "42", "7"), (File.Final.File.Name, File.Final.File.Extension, File.Final.Parent.Id, File.Final.DocumentCategory.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal((@"\\server\docs\r.pdf", "D1", "s2"), (Version.Final.Content.FromPath, Version.Final.DocumentFile.Id, Version.Final.Updated.By.Id));
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Reviewed", "by counsel", "D1"), (Note.Final.Subject, Note.Final.Description.Text, Note.Final.Parent.Id));
	}
}
