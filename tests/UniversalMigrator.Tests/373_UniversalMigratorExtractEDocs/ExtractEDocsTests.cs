using System.Collections.Immutable;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.EDocs;
using Records = UniversalMigrator.Extract.EDocs.Legacy;

namespace UniversalMigrator.Tests.Extract.EDocs;

/// <summary>
/// The EDocs extractor with every include on. No reader of the kinds its agents read can run here:
/// the documents' and file versions' queries are in a table that is not in this repository
/// (`src/TextTables.cs`), the group memberships' query ends with `LegacyParser.ORDER_BY_LAST_UPDATE`,
/// and the folder marks, folder items, file types and version paths, whose queries are here, read
/// their columns through that same table; so the rows of each kind are handed in place of the
/// readers, and the agents' conversion and the store run as the engine joins them.
/// </summary>
public sealed class ExtractEDocsTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		private static Records.DocumentContent Document(long Id, long DocNumber, string Name, long Status, long FileType, long Matter) => new()
		{
			Id = Id, DocNumber = DocNumber, Name = Name, Status = Records.DocumentContentStatuses.Parse(Status), AuthorId = 3, EditorId = 4, TypistId = null, DocumentCategoryId = 9,
			FileTypeId = FileType, Comment = $"About {Name}", Created_At_Local = new(2024, 1, 2), Updated_At_Local = new(2024, 1, 3), PathPart1 = @"\\files\", PathPart2 = $@"{Matter}\", MatterId = Matter,
		};

		private static Records.DocumentFileVersion Version(long Id, long DocNumber, long Version, string Comment) => new()
		{
			Id = Id, DocNumber = DocNumber, Version = Version, SubVersion = "", ReferenceCode = $"V{Version}", Comment = Comment, Status = Records.DocumentContentStatus.Available,
			AuthorId = 3, TypistId = 4, Updated_At_Local = new(2024, 2, Version is 0 ? 1 : (int)Version),
		};

		private static Records.DocumentFileVersionPath Path(long DocNumber, long VersionId, string FileName) => new() { Id = (DocNumber, VersionId), DocNumber = DocNumber, VersionId = VersionId, Size = 10, FileName = FileName };

		private static Records.DocumentFolderItem Item(long Id, long Parent, long Child) => new() { Id = Id, ParentDocumentNumber = Parent, ChildDocumentNumber = Child, DisplayName = "" };

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			// Three folders, two inside the first, and three files: the complaint in the inner folder,
			// the exhibit in both inner folders, the deleted letter under no folder.
			{ (_, _, _) => Rows(Document(1, 100, "Pleadings", 0, 0, 50), Document(2, 101, "Drafts", 0, 0, 50), Document(3, 200, "Complaint", 0, 1, 50), Document(4, 201, "Letter", 18, 2, 51),
				Document(5, 102, "Exhibits", 0, 0, 50), Document(6, 202, "Exhibit", 0, 2, 50)) },
			{ (_, _, _) => Rows(new Records.DocumentContentIsFolder { Id = 1, DocNumber = 100 }, new Records.DocumentContentIsFolder { Id = 2, DocNumber = 101 }, new Records.DocumentContentIsFolder { Id = 3, DocNumber = 102 }) },
			// The mistake: the letter is listed in folder 999, which is no document.
			{ (_, _, _) => Rows(Item(1, 100, 101), Item(2, 101, 200), Item(3, 999, 201), Item(4, 100, 102), Item(5, 101, 202), Item(6, 102, 202)) },
			{ (_, _, _) => Rows(new Records.FileType { Id = 1, ReferenceCode = "WORD", Description = "Word", DefaultExtension = "docx", SecondaryExtensions = ["doc"], AllExtensions = ["docx", "doc"] },
				new Records.FileType { Id = 2, ReferenceCode = "PDF", Description = "PDF", DefaultExtension = "pdf", SecondaryExtensions = [], AllExtensions = ["pdf"] }) },
			{ (_, _, _) => Rows(Version(10, 200, 1, "First draft"), Version(11, 200, 2, ""), Version(12, 201, 1, "Scan"), Version(13, 202, 1, "")) },
			// The letter's one version has no file name: it is kept, deleted.
			{ (_, _, _) => Rows(Path(200, 10, "complaint.rtf"), Path(200, 11, "complaint.docx"), Path(201, 12, ""), Path(202, 13, "exhibit.pdf")) },
			{ (_, _, _) => Rows(new Records.UserCategoryParticipatingUser { UserCategoryId = 7, UserId = 3, Updated_At_Local = null },
				new Records.UserCategoryParticipatingUser { UserCategoryId = 8, UserId = 3, Updated_At_Local = null }, new Records.UserCategoryParticipatingUser { UserCategoryId = 8, UserId = 4, Updated_At_Local = new(2024, 3, 1) }) },
		};
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Each user of a group takes part in it, as a user.
		Assert.Equal(["7 3 mm_usr_User", "8 3 mm_usr_User", "8 4 mm_usr_User"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id} {x.Final.Participant.Type}"));

		// Folders by the path from their root, under the matter of that root (an id for each path:
		// the document's and its folders'), files under the path of each of their folders (the exhibit
		// under both folders that share its root), and the notes of
		// each. The letter, in a folder that is no document, is under no folder and keeps its
		// deleted status.
		Assert.Equal([$"1,1 /Pleadings/ 50 {PacketStatus.Active} 100", $"2,1,2 /Pleadings/Drafts/ 50 {PacketStatus.Active} 101", $"5,1,5 /Pleadings/Exhibits/ 50 {PacketStatus.Active} 102"],
			await Rows<DocumentFolderPacket>(x => $"{x.Id} {x.Final.Folder.RelativePath} {x.Final.Parent.Id} {x.Final.Status} {x.Final.ReferenceCode}"));
		// The letter takes the text of its versions' missing extension (a text of the table not in
		// this repository) before its file type's.
		Assert.Equal([$"3,1,2 Complaint.docx /Pleadings/Drafts/ 50 {PacketStatus.Active} 200", $"4 Letter.NoFileExtension / 51 {PacketStatus.Deleted} 201",
			$"6,1,2 Exhibit.pdf /Pleadings/Drafts/ 50 {PacketStatus.Active} 202", $"6,1,5 Exhibit.pdf /Pleadings/Exhibits/ 50 {PacketStatus.Active} 202"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name}.{x.Final.File.Extension} {x.Final.Folder.RelativePath} {x.Final.Parent.Id} {x.Final.Status} {x.Final.ReferenceCode}"));
		// Versions of each file, oldest first, from the path of their file name; the letter's
		// version without a file name is kept, deleted and without content.
		Assert.Equal([$@"3,1,2,10 3,1,2 0 \\files\50\complaint.rtf rtf {PacketStatus.Active}", $@"3,1,2,11 3,1,2 1 \\files\50\complaint.docx docx {PacketStatus.Active}", $"4,12 4 0 NoFolder NoFileExtension {PacketStatus.Deleted}",
			$@"6,1,2,13 6,1,2 0 \\files\50\exhibit.pdf pdf {PacketStatus.Active}", $@"6,1,5,13 6,1,5 0 \\files\50\exhibit.pdf pdf {PacketStatus.Active}"],
			await Rows<DocumentFileVersionPacket>(x => $"{x.Id} {x.Final.DocumentFile.Id} {x.Final.DisplayOrder} {x.Final.Content.FromPath} {x.Final.File.Extension} {x.Final.Status}"));
		// A version's blank comment makes no note.
		Assert.Equal(["1,1 mm_doc_Folder About Pleadings", "2,1,2 mm_doc_Folder About Drafts", "3,1,2 mm_doc_File About Complaint", "3,1,2,10 mm_doc_FileVersion First draft",
			"4 mm_doc_File About Letter", "4,12 mm_doc_FileVersion Scan", "5,1,5 mm_doc_Folder About Exhibits", "6,1,2 mm_doc_File About Exhibit", "6,1,5 mm_doc_File About Exhibit"],
			await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Description.Text}"));
	}
}
