using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Extract.Worldox;
using UniversalMigrator.Extract.Worldox.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Folder;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using WorldoxLocalizer = UniversalMigrator.Extract.Worldox.Localizer;

namespace UniversalMigrator.Tests.Extract.Worldox;

/// <summary>
/// The Worldox extractor: CSV exports of contacts, matters, users and document versions into the
/// store, through the engine's phases.
/// </summary>
public sealed class ExtractWorldoxTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Directory.CreateTempSubdirectory("extract-worldox-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Source, true);
	}

	private string Csv(string Name, params string[] Lines)
	{
		var FullPath = Path.Combine(Source, Name);
		File.WriteAllLines(FullPath, Lines);
		return FullPath;
	}

	private MigrationEngineOptions Options() => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
	};

	[Fact]
	public async Task Extract_TheExports_MakesContactsMattersUsersDocumentsAndMissingContacts()
	{
		var Options = this.Options() with
		{
			Include_Contact = true,
			Include_Contact_Source = new() { Enabled = true, Value = Csv("contacts.csv", "DocumentBase,Description,DocumentStatus", "C1,Ann Lee,A", "C1,Ann Lee Again,A", "C2,Bob Ray,A") },
			Include_Contact_Config = new(),
			Include_Matter = true,
			Include_Matter_Source = new() { Enabled = true, Value = Csv("matters.csv", "Contact ID,Matter ID,Matter Desc,Status", "C1,M1,Lease,A", "C2,M2,Sale,X") },
			Include_Matter_Config = new(),
			Include_User = true,
			Include_User_Source = new() { Enabled = true, Value = Csv("users.csv", "UsrCode,UsrName,UserRead,WorkMail,Inactive", "JD,John Doe,jdoe,jd@example.com,A") },
			Include_User_Config = new(),
			Include_DocumentFile = true,
			Include_DocumentFile_Source = new()
			{
				Enabled = true,
				// A document in two versions (the second in the ~VER folder) under matter M1, and one
				// of a contact that the contact export lacks; the contact columns use alternate names.
				Value = Csv("documents.csv",
					"DocID,Location,Description,Version,Time Created UNIX,Time Modified UNIX,CLI_MATTER1,CLI_MATTER2,Version Author,Version Typist,Comments",
					@"LEASE.DOC,\\srv\docs\C1\M1\Drafts,Lease draft,1,1700000000,1700000100,C1,M1,JD,,first",
					@"LEASE.DOC,\\srv\docs\C1\M1\Drafts\~VER\2,Lease draft,2,1700000200,1700000300,C1,M1,JD,,second",
					@"NOTE.TXT,\\srv\docs\C3,,1,1700000000,1700000000,C3,,JD,,"),
			},
			Include_DocumentFile_Config = new(),
			Include_MissingContact = true,
		};

		await EngineRun.RunAsync(Options, new WorldoxLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<UserAgent>(),
				IMigrationEngineActions.InvokeAgent<DocumentFileAgent>(),
				IMigrationEngineActions.InvokeAgent<MissingContactAgent>()));

		using var Context = Store.Connect();
		// The repeated contact is kept under a new id, with an error naming both; C3 is synthesized.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).ToDictionary(x => x.Final.FullName, x => x);
		Assert.Equal(["Ann Lee", "Ann Lee Again", "Bob Ray", "C3"], Contacts.Keys.Order());
		Assert.Equal("C1", Contacts["Ann Lee"].Id);
		Assert.NotEqual("C1", Contacts["Ann Lee Again"].Id);
		Assert.Equal(PacketStatus.Deleted, Contacts["C3"].Final.Status);
		Assert.Single(await Context.DbSet<ErrorPacket>().ToListAsync());

		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).ToDictionary(x => x.Final.ReferenceCode, x => x);
		Assert.Equal(("Lease", "C1", PacketStatus.Active), (Matters["M1"].Final.Description, Matters["M1"].Final.ClientContact.Id, Matters["M1"].Final.Status));
		Assert.Equal(PacketStatus.Inactive, Matters["M2"].Final.Status);

		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("JD", "John Doe", "jd@example.com"), (User.Final.ReferenceCode, User.Final.FullName, User.Final.Email));

		// The description names the file, the DocID gives its extension; the folder is what lies
		// below the contact and matter folders; each version hangs under its document.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Final.ReferenceCode, x => x);
		Assert.Equal(["LEASE", "NOTE"], Files.Keys.Order());
		var Lease = Files["LEASE"].Final;
		Assert.Equal(("Lease draft", "DOC", Matters["M1"].Id, "/drafts/"), (Lease.File.Name, Lease.File.Extension, Lease.Parent.Id, Lease.Folder.RelativePath));
		Assert.Equal(("NOTE", "TXT", "C3"), (Files["NOTE"].Final.File.Name, Files["NOTE"].Final.File.Extension, Files["NOTE"].Final.Parent.Id));
		var Versions = await Context.DbSet<DocumentFileVersionPacket>().ToListAsync();
		Assert.Equal([1, 2], Versions.Where(x => x.Final.DocumentFile.Id == Files["LEASE"].Id).Select(x => x.Final.DisplayOrder).Order());
		Assert.Equal(3, Versions.Count);
	}

	[Fact]
	public async Task ColumnHeaders_OfAnExport_AreReturnedByPosition()
	{
		var Options = this.Options() with
		{
			Include_Contact_Source = new() { Enabled = true, Value = Csv("contacts.csv", "DocumentBase,Description,DocumentStatus", "C1,Ann Lee,A") },
			Return_Contact_ColumnHeaders = new() { Include = true },
		};

		var Results = await EngineRun.RunAsync(Options, new WorldoxLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Contact_Header>()));

		var Header = Assert.Single(Results.OfType<ColumnHeaderAgentResults>()).Header;
		Assert.Equal(["DocumentBase", "Description", "DocumentStatus"], Header.IndexToHeaders.OrderBy(x => x.Key).Select(x => x.Value));
	}
}
