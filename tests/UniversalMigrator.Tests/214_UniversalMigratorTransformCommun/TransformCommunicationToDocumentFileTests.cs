using Microsoft.EntityFrameworkCore;
using MimeKit;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Transform.Communication_To_DocumentFile;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Transform.Communication_To_DocumentFile;

namespace UniversalMigrator.Tests.Transform.CommunicationToDocumentFile;

/// <summary>
/// The communication-to-document transform: a communication that the store's transformation tables
/// name as converted to a communication is written out as an .eml and an .msg file, each with a document
/// file and its version pointing at it.
/// </summary>
public sealed class TransformCommunicationToDocumentFileTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	[Fact]
	public async Task Convert_AStoredCommunication_WritesAnEmlDocument()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			var Communication = new Frame<CommunicationPacket> { Original = new() { Id = "c1", Subject = "Offer", ConversationItemId = "offer@firm.test", Body = { Text = "The offer stands." }, Date = { From = DateTimeOffset.Parse("2024-03-04T10:00:00Z") } } }.Create();
			Context.AddRange(Communication,
				new Frame<CommunicationParticipatingEmailAddressPacket> { Original = new() { Id = "p1", Communication = { Id = "c1" }, Participant = { Name = "Ann Lee", Email = "ann@firm.test" }, Role = CommunicationParticipatingPacketRole.From } }.Create());
			await Context.SaveChangesAsync();
			Context.Migration_Transformation_Conversions.Add(new() { Id = 1, Packet_CommunicationPacketRow = Communication.Row });
			Context.Migration_Transformation_ConversionRelation_Tos.Add(new() { Id = 1, ConversionFromId = 1, PacketType = MigrationDbContextTables.CommunicationPacket });
			await Context.SaveChangesAsync();
		}
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Include_OutputFormat_Eml = new() { Include = true },
			Include_OutputFormat_Msg = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ConversionAgent>()));

		// One document a format, each under the communication, its version pointing at the file written.
		using var Result = Store.Connect();
		var Files = (await Result.DbSet<DocumentFilePacket>().ToListAsync()).ToDictionary(x => x.Final.File.Extension);
		Assert.Equal(["EML", "MSG"], Files.Keys.Order());
		Assert.All(Files.Values, x => Assert.Equal("c1", x.Final.Parent.Id));
		var Versions = (await Result.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id, x => x.Final.Content.FromPath);
		var Message = await MimeMessage.LoadAsync(Versions[Files["EML"].Id]);
		Assert.Equal(("Offer", "ann@firm.test", "The offer stands."), (Message.Subject, Message.From.Mailboxes.Single().Address, Message.TextBody.TrimEnd()));
		// An Outlook item is a compound file.
		Assert.Equal([0xD0, 0xCF, 0x11, 0xE0], File.ReadAllBytes(Versions[Files["MSG"].Id]).Take(4));
	}
}
