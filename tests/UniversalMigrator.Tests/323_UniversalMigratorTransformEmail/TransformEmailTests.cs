using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Transform.Email;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using EmailLocalizer = UniversalMigrator.Transform.Email.Localizer;
using EmailOptions = UniversalMigrator.Transform.Email.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Transform.Email;

/// <summary>
/// The e-mail transform: document files already in the store read as messages and turned into
/// communications, each linked to the file's matter and to the file.
/// </summary>
public sealed class TransformEmailTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private const string Message = """
		From: Ann Lee <ann@firm.test>
		To: Bob Ray <bob@client.test>
		Subject: Offer
		Date: Mon, 04 Mar 2024 10:00:00 +0000
		Message-ID: <offer@firm.test>
		Content-Type: text/plain; charset=utf-8

		The offer stands.
		""";

	[Fact]
	public async Task Convert_TheStoredMessages_MakesACommunicationLinkedToTheMatterAndTheFile()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<DocumentFilePacket> { Original = new() { Id = "d1", Parent = { Id = "m1", Type = MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Mail/" }, File = { Name = "offer", Extension = "eml" } } }.Create(),
				new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = Message.ReplaceLineEndings("\r\n") } } }.Create());
			await Context.SaveChangesAsync();
		}
		var Options = new EmailOptions
		{
			Project_Database = Store.Connection,
			DocumentFiles_ConvertTo_Communications = true,
			DocumentFiles_ConvertTo_Communications_Format_Eml = true,
			DocumentFiles_ConvertTo_Communications_Format_Other = true,
		};

		await EngineRun.RunAsync(Options, new EmailLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFiles_ConvertTo_Communications>()));

		using var Result = Store.Connect();
		var Communication = Assert.Single(await Result.DbSet<CommunicationPacket>().ToListAsync());
		Assert.Equal(Frame.AggregateId("d1", "0"), Communication.Id);
		Assert.Equal(("Offer", CommunicationPacketKind.Email, DateTimeOffset.Parse("2024-03-04T10:00:00Z"), "offer@firm.test"), (Communication.Final.Subject, Communication.Final.Kind, Communication.Final.Date.From!.Value, Communication.Final.ConversationItemId));
		Assert.Contains("The offer stands.", Communication.Final.Body.Text);
		var Matter = Assert.Single(await Result.DbSet<CommunicationRelatedEntityPacket>().ToListAsync());
		Assert.Equal((Communication.Id, "m1", MigrationDbContextTables.MatterPacket), (Matter.Final.Communication.Id, Matter.Final.RelatedTo.Id, Matter.Final.RelatedTo.Type));
		var File = Assert.Single(await Result.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync());
		Assert.Equal((Communication.Id, "d1"), (File.Final.Communication.Id, File.Final.DocumentFile.Id));
	}
}
