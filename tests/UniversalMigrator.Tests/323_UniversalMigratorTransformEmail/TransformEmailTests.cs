using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Transform.Email;

namespace UniversalMigrator.Tests.Transform.Email;

/// <summary>
/// The e-mail transform through its engine's phases, every switch on: document files already in
/// the store (their contents in a temporary folder) read as messages and turned into
/// communications with their participants, each linked to the file's matter and to the file.
/// </summary>
public sealed class TransformEmailTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Folder = Directory.CreateTempSubdirectory("transform-email-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Folder, true);
	}

	private static string Eml(string From, string To, string Subject, string Date, string Id, string Body) => $"""
		From: {From}
		To: {To}
		Subject: {Subject}
		Date: {Date}
		Message-ID: <{Id}>
		Content-Type: text/plain; charset=utf-8

		{Body}
		""".ReplaceLineEndings("\r\n");

	private static string Eml(string From, string To, string Subject, string Date, string Id, string Body, string Attachment) => $"""
		From: {From}
		To: {To}
		Subject: {Subject}
		Date: {Date}
		Message-ID: <{Id}>
		MIME-Version: 1.0
		Content-Type: multipart/mixed; boundary="part"

		--part
		Content-Type: text/plain; charset=utf-8

		{Body}
		--part
		Content-Type: text/plain; name="{Attachment}"
		Content-Disposition: attachment; filename="{Attachment}"

		signed
		--part--
		""".ReplaceLineEndings("\r\n");

	private static byte[] Msg(string FromName, string From, string ToName, string To, string Subject, DateTime SentOn, string Body, string? Attachment = null)
	{
		using var Message = new MsgKit.Email(new MsgKit.Sender(From, FromName), Subject) { BodyText = Body, SentOn = SentOn, InternetMessageId = $"<{Subject}@firm.test>" };
		Message.Recipients.AddTo(To, ToName);
		if (Attachment is not null)
			Message.Attachments.Add(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("signed")), Attachment);
		using var Output = new MemoryStream();
		Message.Save(Output);
		return Output.ToArray();
	}

	private Frame[] File(string Id, string Matter, string Name, string Extension, byte[]? Content, string? ParentType = null)
	{
		var Document = new Frame<DocumentFilePacket> { Original = new() { Id = Id, Parent = { Id = Matter, Type = ParentType ?? MigrationDbContextTables.MatterPacket }, Folder = { RelativePath = "/Mail/" }, File = { Name = Name, Extension = Extension } } }.Create();
		if (Content is null)
			return [Document];
		var Path = System.IO.Path.Combine(Folder, $"{Id}.{Extension}");
		System.IO.File.WriteAllBytes(Path, Content);
		return [Document, new Frame<DocumentFileVersionPacket> { Original = new() { Id = $"v{Id}", DocumentFile = { Id = Id }, Content = { FromPath = Path } } }.Create()];
	}

	/// <summary>
	/// Two .eml and two .msg files each become one communication (subject, date, message id, body),
	/// linked to the file's matter (or contact) and to the file; a file without a version is passed
	/// over. Their extensions carry no dot, so the code's ".eml"/".msg" tests never match: each counts
	/// as "other" and goes through the aggregate extractor (MSG, then EML); a non-message stored as
	/// ".msg" is read as MSG alone and gets the "No Extractor" placeholder. An attachment (of an
	/// .eml or a .msg) becomes a document of the file's parent. Not stored, though read: the
	/// participants (the agent keeps only the communications and attachments).
	/// </summary>
	[Fact]
	public async Task Run_EveryInclude_TurnsEachStoredMessageIntoACommunicationLinkedToItsMatterAndFile()
	{
		using (var Context = Store.Connect())
		{
			Context.AddRange([
				.. File("d1", "m1", "offer", "eml", System.Text.Encoding.UTF8.GetBytes(Eml("Ann Lee <ann@firm.test>", "Bob Ray <bob@client.test>", "Offer | Lease", "Mon, 04 Mar 2024 10:00:00 +0000", "offer@firm.test", "The offer stands."))),
				.. File("d2", "m2", "hearing", "eml", System.Text.Encoding.UTF8.GetBytes(Eml("Cy Dow <cy@court.test>", "Ann Lee <ann@firm.test>", "Hearing", "Tue, 05 Mar 2024 09:30:00 +0000", "hearing@court.test", "The hearing moved.", "order.txt"))),
				.. File("d3", "m1", "memo", "msg", Msg("Ann Lee", "ann@firm.test", "Dan Fox", "dan@client.test", "Memo", new DateTime(2024, 3, 6, 8, 0, 0, DateTimeKind.Utc), "Read the memo.")),
				.. File("d4", "m2", "reply", "msg", Msg("Dan Fox", "dan@client.test", "Ann Lee", "ann@firm.test", "Reply", new DateTime(2024, 3, 7, 8, 0, 0, DateTimeKind.Utc), "Agreed.", "terms.txt")),
				// Not a message at all.
				.. File("d5", "m1", "scan", "msg", [0xD0, 0xCF, 0x11, 0xE0]),
				// Stored with a dotted extension: read as MSG alone, and not one, so it gets the placeholder;
				// it is a contact's file.
				.. File("d7", "c1", "scan", ".msg", [0xD0, 0xCF, 0x11, 0xE0], MigrationDbContextTables.ContactPacket),
				// No version stored.
				.. File("d6", "m2", "lost", "eml", null)]);
			await Context.SaveChangesAsync();
		}

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Folder },
			Communications_ConvertTo_DocumentFiles = true,
			Communications_ConvertTo_DocumentFiles_Output_Format_Eml = true,
			Communications_ConvertTo_DocumentFiles_Output_Format_Msg = true,
			DocumentFiles_ConvertTo_Communications = true,
			DocumentFiles_ConvertTo_Communications_Format_Eml = true,
			DocumentFiles_ConvertTo_Communications_Format_Msg = true,
			DocumentFiles_ConvertTo_Communications_Format_Other = true,
			DocumentFiles_ConvertTo_Communications_Format_None = true,
			DocumentFiles_ConvertTo_Communications_Include_Attachments = true,
		}), Store, new RunLog());

		using var Result = Store.Connect();
		static string Id(string File) => Frame.AggregateId(File, "0");
		var Communications = (await Result.DbSet<CommunicationPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		// A message's subject is kept whole, a bar too. Any bytes read as an e-mail without headers:
		// the file of a bare extension that is no message becomes an empty e-mail dated 0001-01-01.
		Assert.Equal([
			(Id("d1"), "Offer | Lease", DateTimeOffset.Parse("2024-03-04T10:00:00Z")),
			(Id("d2"), "Hearing", DateTimeOffset.Parse("2024-03-05T09:30:00Z")),
			(Id("d3"), "Memo", DateTimeOffset.Parse("2024-03-06T08:00:00Z")),
			(Id("d4"), "Reply", DateTimeOffset.Parse("2024-03-07T08:00:00Z")),
			(Id("d5"), "", DateTimeOffset.MinValue),
			(Id("d7"), "scan..msg", null)],
			Communications.OrderBy(x => x.Key, StringComparer.Ordinal).Select(x => (x.Key, x.Value.Subject, x.Value.Date.From)));
		Assert.Equal(["offer@firm.test", "hearing@court.test", "<Memo@firm.test>", "<Reply@firm.test>"], new[] { "d1", "d2", "d3", "d4" }.Select(x => Communications[Id(x)].ConversationItemId));
		Assert.All(Communications.Values, x => Assert.Equal(CommunicationPacketKind.Email, x.Kind));
		Assert.Contains("The offer stands.", Communications[Id("d1")].Body.Text);
		Assert.Contains("Read the memo.", Communications[Id("d3")].Body.Text);
		Assert.Contains($"By: {System.IO.Path.Combine(Folder, "d7..msg")}", Communications[Id("d7")].Body.Text);

		// The extractors read the senders and recipients, but the agent stores the communications
		// only.
		Assert.Empty(await Result.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync());

		var Matters = await Result.DbSet<CommunicationRelatedEntityPacket>().ToListAsync();
		Assert.Equal([(Id("d1"), "m1"), (Id("d2"), "m2"), (Id("d3"), "m1"), (Id("d4"), "m2"), (Id("d5"), "m1"), (Id("d7"), "c1")],
			Matters.Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());
		Assert.All(Matters, x => Assert.Equal((x.Final.RelatedTo.Id == "c1" ? MigrationDbContextTables.ContactPacket : MigrationDbContextTables.MatterPacket, Frame.AggregateId(x.Final.RelatedTo.Id, x.Final.Communication.Id)), (x.Final.RelatedTo.Type, x.Id)));
		Assert.Equal([(Id("d1"), "d1"), (Id("d2"), "d2"), (Id("d3"), "d3"), (Id("d4"), "d4"), (Id("d5"), "d5"), (Id("d7"), "d7")],
			(await Result.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id)).Order());
		Assert.Equal(["d1", "d2", "d2,0,0", "d3", "d4", "d4,0,0", "d5", "d6", "d7"], (await Result.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => x.Id).Order());
	}
}
