using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Legacy = UniversalMigrator.Extract.Fentenia.Legacy;
using Module = UniversalMigrator.Extract.Fentenia;

namespace UniversalMigrator.Tests.Extract.Fentenia;

/// <summary>
/// The Fentenia extractor's matter and invoice agents through the engine's phase invoker. The
/// matter and invoice queries and columns sit in tables whose text is not in this repository, so
/// their rows are handed to the legacy database in place of those queries.
/// </summary>
public sealed class ExtractFenteniaTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Legacy.Matter Matter(long Id, bool IsActive, string Memo, string Other, string StatusReport) => new()
	{
		Id = Id, PracticeAreaId = 4, ClientId = 9, ClientIdString = "C-9", MatterIdString = $"M-{Id}", ClientName = "Ann Lee", MatterName = "Lee estate",
		IsActive = IsActive, IsClosed = !IsActive, ResponsibleAttorneyUserId = 3, OriginatingAttorneyId = null, ContactId = 9,
		ShortFileName = "Lee estate", Summary = "Probate", StatusReport = StatusReport, Other = Other, Memo = Memo,
		BillingFirstName = "", BillingLastName = "", BillingAddress = "", BillingAddress1 = "", BillingAddress2 = "", BillingCity = "", BillingState = "",
		BillingZip = "", BillingPhone = "", BillingEmail = "",
		Opened_At_Local = new(2024, 1, 2), Closed_At_Local = null, Created_At_Utc = new(2024, 1, 2), Updated_At_Utc = new(2024, 1, 3),
	};

	/// <summary>
	/// The legacy database with matter and invoice rows in place of their hidden queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.Matter> Matters(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				Matter(1, IsActive: true, Memo: "Call the court", Other: " ", StatusReport: "Waiting"),
				Matter(2, IsActive: false, Memo: "", Other: "", StatusReport: ""),
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Invoice> Invoices(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.Invoice
				{
					Id = 70, ClientId = 9, MatterId = 1, Display_Number = "INV-70", Description = "January", Created_By = 3,
					Billed_Fee = 100, Billed_Expense = 20, Billed_Tax1 = 0, Billed_Tax2 = 0, Billed_Interest = 0, Billed = 120, Payments = 50, Adjustments = 0,
					Outstanding = 70, InvoiceDate_Local = new(2024, 2, 1), Created_At_Utc = new(2024, 2, 1), Updated_At_Utc = null,
				},
			}.ToAsyncEnumerable();

		private static Legacy.Document Document(long Id, Legacy.DocumentKind Kind, string Title, string Name, string Folder, string File) => new()
		{
			Id = Id, FirmId = 5, Kind = Kind, File_Title = Title, File_Name = Name, Content_Folder = Folder, Content_File = File,
			Content_Date = new(2024, 3, 1, 0, 0, 0, TimeSpan.Zero), Folder_IsAbsolutePath = false, AuthorId = 3, Created_At = null, Updated_At = null,
		};

		private static IAsyncEnumerable<Legacy.Document> Documents(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				Document(10, Legacy.DocumentKind.Folder, "Pleadings", "", "", ""),
				Document(11, Legacy.DocumentKind.File, "Motion", "motion.docx", "2024", "abc.bin"),
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.MatterDocument> MatterDocuments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.MatterDocument { Id = 20, DocumentId = 10, MatterId = 1, ParentDocumentId = null },
				new Legacy.MatterDocument { Id = 21, DocumentId = 11, MatterId = 1, ParentDocumentId = 10 },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.DocumentGroupAssignment> Assignments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.DocumentGroupAssignment { Id = 30, DocumentGroupId = 7, DocumentId = 11 } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Firm> Firms(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.Firm { Id = 5, Name = "Lee & Co", TimezoneId = 0, IndexingPath = "/idx", DocEncryption_Enabled = false,
				DocEncryption_Password_Encryption1 = null, Created_At_Utc = null, Updated_At_Utc = null } }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Matters }, { Invoices }, { Documents }, { MatterDocuments }, { Assignments }, { Firms } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = "Data Source=unused.sqlite", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_ArInvoice = new() { Include = true },
		Include_ArInvoiceRelatedMatter = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFileVersion_Latest = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MattersWithTheirAttorneyAndNotes_AndInvoices()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new ListLogger(),
			x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.InvoiceAgent>()));

		using var Context = Store.Connect();
		// An inactive matter is closed; the matter number is its reference.
		Assert.Equal([("1", "M-1", PacketStatus.Active), ("2", "M-2", PacketStatus.Closed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		// The responsible attorney is a participant; a matter without an originating one has none.
		Assert.Equal([("1", "3"), ("2", "3")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Matter.Id).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		// Blank memo, extra info and status report texts give no note.
		Assert.Equal([("Matter memo", "Call the court"), ("Matter Status Report", "Waiting")],
			(await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Final.Description.Text)));

		var Invoice = Assert.Single(await Context.DbSet<ArInvoicePacket>().ToListAsync());
		Assert.Equal(("70", "INV-70", 120m, 70m), (Invoice.Id, Invoice.Final.ReferenceCode, Invoice.Final.Total.Override, Invoice.Final.Outstanding.Override));
		var Related = Assert.Single(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("70", "1"), (Related.Final.ArInvoice.Id, Related.Final.RelatedTo.Id));
	}

	/// <summary>
	/// A file gives its document under its matter, in the folder above it, with its group as its
	/// category, and its version under the firm's indexing path; a folder gives no document.
	/// </summary>
	[Fact]
	public async Task Extract_DocumentFiles_InTheirFoldersUnderTheFirmIndexingPath()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new ListLogger(),
			x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		using var Context = Store.Connect();
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("11", "1", FolderNames.JoinFolderName(["Pleadings"]), "Motion", "docx", "7"),
			(File.Id, File.Final.Parent.Id, File.Final.Folder.RelativePath, File.Final.File.Name, File.Final.File.Extension, File.Final.DocumentCategory.Id));
		Assert.Contains("Pleadings", File.Final.Folder.RelativePath);
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("11", new[] { "/idx", "2024", "abc.bin" }.JoinPath()), (Version.Final.DocumentFile.Id, Version.Final.Content.FromPath));
	}
}
