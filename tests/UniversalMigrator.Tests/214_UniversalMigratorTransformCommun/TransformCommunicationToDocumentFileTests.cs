/*
 * Drives the communication-to-document transform from start to finish against a throwaway store.
 * The test seeds four communications, their participants and two attachments that share a name,
 * and saves them. It then records each communication in the transformation conversion tables and
 * runs the module once with every include enabled and a temporary content cache. Afterwards it
 * reads the document files, versions and links back from the store, and opens the written .eml
 * with MimeKit and the .msg with MsgReader to check headers, body and attachment names.
 */
using Microsoft.EntityFrameworkCore;
using MimeKit;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Transform.Communication_To_DocumentFile;

namespace UniversalMigrator.Tests.Transform.CommunicationToDocumentFile;

/// <summary>
/// The communication-to-document transform: each communication that the store's transformation tables
/// name as converted to a communication is written out as an .eml and an .msg file, named and dated by
/// the message's date, each with a document file, its version pointing at it, and a link to the message.
/// </summary>
public sealed class TransformCommunicationToDocumentFileTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own store, which Dispose releases.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// Created once per instance and passed to the run as the document content cache path; Dispose
	/// deletes it recursively, together with whatever the run left in it.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// All three dates are UTC, so the expected file names print them unchanged as
	/// yyyy-MM-ddTHH:mm:ss. The .eml Date header and the .msg sent time must equal them exactly.
	/// </summary>
	private static readonly DateTimeOffset Offer = DateTimeOffset.Parse("2024-03-04T10:00:00Z"), Hearing = DateTimeOffset.Parse("2024-05-06T14:30:00Z"), Invoice = DateTimeOffset.Parse("2024-07-08T09:15:00Z");

	[Fact]
	public async Task Run_EveryInclude_WritesEachCommunicationAsEmlAndMsg_NamedAndDatedByItsDate()
	{
		using (var Context = Store.Connect())
		{
			// c2 has both a start and an end one hour later, and its expected name uses the start
			// (14:30), so the start wins when both are set.
			var Communications = new CommunicationPacket[]
			{
				new() { Id = "c1", Subject = "Settlement offer", ConversationItemId = "offer@firm.test", Body = { Text = "The offer stands." }, Date = { From = Offer } },
				new() { Id = "c2", Subject = "Hearing moved", Body = { Text = "See the order." }, Date = { From = Hearing, Till = Hearing.AddHours(1) } },
				// Only the end of the range: the date is taken from it.
				new() { Id = "c3", Subject = "Invoice", Body = { Text = "Please pay." }, Date = { Till = Invoice } },
				// Neither subject nor date.
				new() { Id = "c4", Body = { Text = "Call me." } },
			}.Select(x => new Frame<CommunicationPacket> { Original = x }.Create()).ToList();
			// Saved before the conversion rows are added, so that those rows are built from the
			// stored packets' Row values.
			Context.AddRange(Communications);
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "k1", Kind = ContactPacketKind.Person, FirstName = "Bob", LastName = "Ray" } }.Create(),
				new Frame<EmailAddressPacket> { Original = new() { Id = "e1", Parent = { Id = "k1", Type = MigrationDbContextTables.ContactPacket }, Value = "bob@client.test" } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Carl", LastName = "Day", Email = "carl@firm.test" } }.Create(),
				new Frame<CommunicationParticipatingEmailAddressPacket> { Original = new() { Id = "p1", Communication = { Id = "c1" }, Participant = { Name = "Ann Lee", Email = "ann@firm.test" }, Role = CommunicationParticipatingPacketRole.From } }.Create(),
				new Frame<CommunicationParticipatingEmailAddressPacket> { Original = new() { Id = "p2", Communication = { Id = "c2" }, Participant = { Name = "Ann Lee", Email = "ann@firm.test" }, Role = CommunicationParticipatingPacketRole.From } }.Create(),
				new Frame<CommunicationParticipatingEntityPacket> { Original = new() { Id = "p3", Communication = { Id = "c1" }, Participant = { Id = "k1", Type = MigrationDbContextTables.ContactPacket }, Role = CommunicationParticipatingPacketRole.To } }.Create(),
				new Frame<CommunicationParticipatingEntityPacket> { Original = new() { Id = "p4", Communication = { Id = "c2" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket }, Role = CommunicationParticipatingPacketRole.Cc } }.Create(),
				// A contact that the store does not hold: kept under the name that the code gives it.
				new Frame<CommunicationParticipatingEntityPacket> { Original = new() { Id = "p5", Communication = { Id = "c3" }, Participant = { Id = "k9", Type = MigrationDbContextTables.ContactPacket }, Role = CommunicationParticipatingPacketRole.To } }.Create(),
				// Two attachments of one name on the hearing message: the second is numbered.
				new Frame<DocumentFilePacket> { Original = new() { Id = "d1", File = { Name = "order", Extension = "txt" } } }.Create(),
				new Frame<DocumentFilePacket> { Original = new() { Id = "d2", File = { Name = "order", Extension = "txt" } } }.Create(),
				new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v1", DocumentFile = { Id = "d1" }, Content = { FromText = "first order" } } }.Create(),
				new Frame<DocumentFileVersionPacket> { Original = new() { Id = "v2", DocumentFile = { Id = "d2" }, Content = { FromText = "second order" } } }.Create(),
				new Frame<CommunicationRelatedDocumentFilePacket> { Original = new() { Id = "a1", Communication = { Id = "c2", Kind = CommunicationRelatedDocumentFilePacketKind.Email }, DocumentFile = { Id = "d1", Kind = CommunicationRelatedDocumentFilePacketKind.Attachment } } }.Create(),
				new Frame<CommunicationRelatedDocumentFilePacket> { Original = new() { Id = "a2", Communication = { Id = "c2", Kind = CommunicationRelatedDocumentFilePacketKind.Email }, DocumentFile = { Id = "d2", Kind = CommunicationRelatedDocumentFilePacketKind.Attachment } } }.Create());
			await Context.SaveChangesAsync();
			// Ids run from 1 to 4, the position plus one. Each conversion and its relation share
			// that id, and the relation points back through ConversionFromId and is typed as a
			// communication.
			foreach (var (Communication, Id) in Communications.Select((x, i) => (x, i + 1L)))
			{
				Context.Migration_Transformation_Conversions.Add(new() { Id = Id, Packet_CommunicationPacketRow = Communication.Row });
				Context.Migration_Transformation_ConversionRelation_Tos.Add(new() { Id = Id, ConversionFromId = Id, PacketType = MigrationDbContextTables.CommunicationPacket });
			}
			await Context.SaveChangesAsync();
		}

		// EveryInclude turns on every option of the module; only the cache path is given a value
		// here.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions { Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache } }), Store, new RunLog());

		// A document a message and format, named by the message's date (none: an empty date) and subject.
		using var Result = Store.Connect();
		// Only generated files have a parent set, so the filter drops d1 and d2. The key is the
		// message id and the extension, which comes back upper-case. ToDictionary throws on a
		// repeated key, so this also requires exactly one file per message and format.
		var Files = (await Result.DbSet<DocumentFilePacket>().ToListAsync()).Where(x => x.Final.Parent.Id is not "").ToDictionary(x => (x.Final.Parent.Id, x.Final.File.Extension));
		// c3 takes its name from its end date. c4, with neither date nor subject, gets an empty
		// date, the underscore and NoSubject.
		Assert.Equal([
			(("c1", "EML"), "2024-03-04T10:00:00_Settlement offer"), (("c1", "MSG"), "2024-03-04T10:00:00_Settlement offer"),
			(("c2", "EML"), "2024-05-06T14:30:00_Hearing moved"), (("c2", "MSG"), "2024-05-06T14:30:00_Hearing moved"),
			(("c3", "EML"), "2024-07-08T09:15:00_Invoice"), (("c3", "MSG"), "2024-07-08T09:15:00_Invoice"),
			(("c4", "EML"), "_NoSubject"), (("c4", "MSG"), "_NoSubject")],
			Files.Select(x => (x.Key, x.Value.Final.File.Name)).Order());
		// Maps each file id to its version's content path; a second version of the same file would
		// make ToDictionary throw.
		var Paths = (await Result.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id, x => x.Final.Content.FromPath);
		// The attachment links a1 and a2 carry the Attachment kind and fall out. What remains must
		// pair every generated file with its own message and nothing else.
		var Links = (await Result.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Where(x => x.Final.DocumentFile.Kind == CommunicationRelatedDocumentFilePacketKind.Email);
		Assert.Equal(Files.Values.Select(x => (x.Final.Parent.Id, x.Id)).Order(), Links.Select(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id)).Order());

		// The EML's Date header and the MSG's sent time are the message's date.
		var Eml = new[] { "c1", "c2", "c3", "c4" }.ToDictionary(x => x, x => MimeMessage.Load(Paths[Files[(x, "EML")].Id]));
		// c4 has no date, so it is checked only through the .msg, whose sent time is expected to
		// be null.
		Assert.Equal([Offer, Hearing, Invoice], new[] { "c1", "c2", "c3" }.Select(x => Eml[x].Date));
		Assert.Equal([Offer, Hearing, Invoice, null], new[] { "c1", "c2", "c3", "c4" }.Select(x => SentOn(Paths[Files[(x, "MSG")].Id])));
		// The To name joins the contact's first and last name. The body is trimmed because the
		// text part may end in a line break.
		Assert.Equal(("Settlement offer", "ann@firm.test", ("Bob Ray", "bob@client.test"), "The offer stands."), (Eml["c1"].Subject, Eml["c1"].From.Mailboxes.Single().Address, Eml["c1"].To.Mailboxes.Select(x => (x.Name, x.Address)).Single(), Eml["c1"].TextBody.TrimEnd()));
		// Both attachments are named order.txt, and the second is written as order (1).txt.
		Assert.Equal(("carl@firm.test", "order.txt, order (1).txt"), (Eml["c2"].Cc.Mailboxes.Single().Address, string.Join(", ", Eml["c2"].Attachments.Select(x => x.ContentDisposition.FileName))));
		Assert.Equal("Contact#k9", Eml["c3"].To.ToString());
	}

	/// <summary>
	/// Opens the .msg with MsgReader and returns its sent time, or null when the message carries
	/// none. The reader is disposed before the method returns.
	/// </summary>
	private static DateTimeOffset? SentOn(string Path)
	{
		using var Message = new MsgReader.Outlook.Storage.Message(Path);
		return Message.SentOn;
	}
}
