/*
 * Seeds one store with two linked frames of many packet kinds, plus Orphan_Count frames of several
 * kinds whose reference names a record that was never stored. It then runs the simulated injector
 * once and reads every kind back by id prefix. Two and Orphans each build frames into Frames and
 * register a read-back query in Kinds or OrphanKinds, so every call to them must come before the
 * single save. Linked records are expected to keep their own id as their result. Orphans are
 * expected to keep a blank result and an error naming their missing reference.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using SimulationOptions = UniversalMigrator.Inject.Simulation.MigrationEngineOptions;
using Tables = UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Tests.Inject.Simulation;

/// <summary>
/// The simulated injector: every kind of the store checked as an injector would check it, each
/// accepted frame keeping its own id as its result and no request made anywhere.
/// </summary>
public sealed class InjectSimulationTests : IDisposable
{
	/// <summary>
	/// A fresh store for each test instance, released in Dispose; the seeding context and the
	/// checking context both connect to it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// Every packet built below, of mixed types, gathered so that one AddRange and one
	/// SaveChangesAsync write them all together.
	/// </summary>
	private readonly List<object> Frames = [];
	/// <summary>
	/// One read-back per Two call, each giving (Id, Result.Id) for the records of that type whose
	/// id starts with that call's prefix.
	/// </summary>
	private readonly List<Func<MigrationDbContext, Task<List<(string Id, string Result)>>>> Kinds = [];
	/// <summary>
	/// One read-back per Orphans call, giving (Id, Result.Id, Error.Subject) so the blank result
	/// and the error can both be checked.
	/// </summary>
	private readonly List<Func<MigrationDbContext, Task<List<(string Id, string Result, string Error)>>>> OrphanKinds = [];

	/// <summary>
	/// How many records of a kind point at a record that is not in the store: enough that several
	/// records fail at once on the store access that the agents of a phase share, whose first
	/// column-name lookup once raced and stored EF's "context ... being configured" instead.
	/// </summary>
	private const int Orphan_Count = 20;

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Two frames of the kind, ids Prefix1 and Prefix2, each set by its number.
	/// </summary>
	private void Two<T>(string Prefix, Action<T, int> Set) where T : Packet, new()
	{
		// The numbering lets later calls pair records by number, e.g. frame m1 points at contact
		// c1 and practice area pa1, and m2 at c2 and pa2.
		foreach (var i in new[] { 1, 2 })
			Frames.Add(Frame.Create<T>(x => { x.Id = $"{Prefix}{i}"; Set(x, i); }));
		// The whole set is loaded and then filtered by prefix in memory, because several calls
		// share a type with different prefixes (NotePacket uses cn, mn, fn and dn), and the check
		// expects exactly two rows per prefix.
		Kinds.Add(async x => (await x.DbSet<T>().ToListAsync()).Where(y => y.Id.StartsWith(Prefix)).Select(y => (y.Id, y.Result.Id)).ToList());
	}

	/// <summary>
	/// Orphan_Count frames of the kind, ids xPrefix1..., each pointing by Set at a record that is
	/// not in the store (goPrefix1...).
	/// </summary>
	private void Orphans<T>(string Prefix, Action<T, string> Set) where T : Packet, new()
	{
		// Range(1, Orphan_Count) yields 1 to 20, so Orphans("m") makes xm1 to xm20, whose
		// references are gom1 to gom20.
		foreach (var i in Enumerable.Range(1, Orphan_Count))
			Frames.Add(Frame.Create<T>(x => { x.Id = $"x{Prefix}{i}"; Set(x, $"go{Prefix}{i}"); }));
		// The leading x keeps these ids out of the Two query for the same prefix: StartsWith("m")
		// matches m1 but not xm1.
		OrphanKinds.Add(async x => (await x.DbSet<T>().ToListAsync()).Where(y => y.Id.StartsWith($"x{Prefix}")).Select(y => (y.Id, y.Result.Id, y.Error.Subject)).ToList());
	}

	[Fact]
	public async Task Inject_AcceptsEveryKind_AndFailsEachRecordWhoseReferenceIsMissing()
	{
		// A fixed instant, so the calendar entries' start does not depend on the clock.
		var Day = new DateTimeOffset(2024, 5, 1, 9, 0, 0, TimeSpan.Zero);
		// Users u1 and u2 are the targets that the activities, task and calendar assignments, and
		// matter and communication participants point at below.
		Two<UserPacket>("u", (x, i) => (x.FirstName, x.LastName, x.Email) = ($"Ann{i}", "Lee", $"ann{i}@firm.test"));
		Two<PracticeAreaPacket>("pa", (x, i) => x.Subject = $"Area {i}");
		Two<TagPacket>("t", (x, i) => x.Subject = $"Tag {i}");
		Two<TaskEntryCategoryPacket>("tc", (x, i) => x.Subject = $"Task kind {i}");
		Two<CalendarEntryCategoryPacket>("cc", (x, i) => x.Subject = $"Event kind {i}");
		Two<DocumentCategoryPacket>("dc", (x, i) => x.Subject = $"Doc kind {i}");
		// d1 is a text line, d2 a pick list whose values name its presets.
		Two<CustomFieldDefinitionPacket>("d", (x, i) => (x.Subject, x.Kind) = ($"Field {i}", i == 1 ? CustomFieldDefinitionPacketKind.TextLine : Tables.CustomFieldPresetPacket));
		Two<TimeActivityTemplatePacket>("tt", (x, i) => x.Subject = $"Time {i}");
		Two<ExpenseActivityTemplatePacket>("et", (x, i) => x.Subject = $"Expense {i}");
		Two<FeeActivityTemplatePacket>("ft", (x, i) => x.Subject = $"Fee {i}");
		Two<ActivityTagPacket>("at", (x, i) => x.Subject = $"Activity tag {i}");
		Two<GlBankAccountPacket>("b", (x, i) => (x.Subject, x.Kind) = ($"Bank {i}", i == 1 ? GlBankAccountPacketKinds.Checking : GlBankAccountPacketKinds.Savings));
		Two<ContactPacket>("c", (x, i) => (x.Kind, x.FirstName, x.LastName, x.FullName) = i == 1 ? (ContactPacketKind.Person, "Cy", "Dow", "") : (ContactPacketKind.Company, "", "", "Dow Inc"));
		Two<CustomFieldCategoryPacket>("g", (x, i) => x.Subject = $"Group {i}");
		// Both presets belong to d2, the pick-list definition, and the matter values at vm name p1
		// and p2 as their values.
		Two<CustomFieldPresetPacket>("p", (x, i) => (x.Subject, x.CustomFieldDefinition.Id) = ($"Choice {i}", "d2"));
		Two<TagRelatedEntityPacket>("tcr", (x, i) => (x.Tag.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"t{i}", $"c{i}", Tables.ContactPacket));
		Two<TagRelatedEntityPacket>("tmr", (x, i) => (x.Tag.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"t{i}", $"m{i}", Tables.MatterPacket));
		// With 3 - i, the first relation makes c2 the employer of c1 and the second makes c1 the
		// employer of c2, so each contact is on both sides.
		Two<ContactRelatedEntityPacket>("cr", (x, i) => (x.Parent.Id, x.Parent.Type, x.Parent.Kind, x.Child.Id, x.Child.Type) = ($"c{3 - i}", Tables.ContactPacket, ContactRelatedEntityPacketKind.Employer, $"c{i}", Tables.ContactPacket));
		Two<CustomFieldCategoryParticipatingEntityPacket>("gd", (x, i) => (x.CustomFieldCategory.Id, x.Participant.Id, x.Participant.Type) = ($"g{i}", $"d{i}", Tables.CustomFieldDefinitionPacket));
		// Matters m1 and m2 are the parents and related records for most of the kinds that follow;
		// each takes its client and practice area by number.
		Two<MatterPacket>("m", (x, i) => (x.Subject, x.Status, x.ClientContact.Id, x.PracticeArea.Id) = ($"Matter {i}", PacketStatus.Active, $"c{i}", $"pa{i}"));
		// The harmless mistake: records whose matter, contact, user, task, invoice, communication,
		// event or parent is not in the store, for most agents of nine phases.
		Orphans<TagRelatedEntityPacket>("rc", (x, Gone) => (x.Tag.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ("t1", Gone, Tables.ContactPacket));
		// The orphan matter's only dangling reference is its client contact, e.g. xm3 names gom3.
		Orphans<MatterPacket>("m", (x, Gone) => (x.Subject, x.Status, x.ClientContact.Id) = ("Will", PacketStatus.Active, Gone));
		Orphans<NotePacket>("cn", (x, Gone) => (x.Subject, x.Parent.Id, x.Parent.Type) = ("Lost", Gone, Tables.ContactPacket));
		Orphans<NotePacket>("mn", (x, Gone) => (x.Subject, x.Parent.Id, x.Parent.Type) = ("Lost", Gone, Tables.MatterPacket));
		Orphans<TagRelatedEntityPacket>("rm", (x, Gone) => (x.Tag.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ("t1", Gone, Tables.MatterPacket));
		// The user u1 and template tt1 exist, so the missing matter parent is the only reference
		// that can fail; the expense and fee orphans follow the same pattern.
		Orphans<TimeActivityPacket>("ta", (x, Gone) => (x.Parent.Id, x.Parent.Type, x.User.Id, x.TimeActivityTemplate.Id) = (Gone, Tables.MatterPacket, "u1", "tt1"));
		Orphans<ExpenseActivityPacket>("ea", (x, Gone) => (x.Parent.Id, x.Parent.Type, x.User.Id, x.ExpenseActivityTemplate.Id) = (Gone, Tables.MatterPacket, "u1", "et1"));
		Orphans<FeeActivityPacket>("fa", (x, Gone) => (x.Parent.Id, x.Parent.Type, x.User.Id, x.FeeActivityTemplate.Id) = (Gone, Tables.MatterPacket, "u1", "ft1"));
		Orphans<DamagePacket>("da", (x, Gone) => (x.Kind, x.Parent.Id, x.Parent.Type) = ("Operating", Gone, Tables.MatterPacket));
		// Here the missing record is the assigned user rather than the parent, while the snippet
		// s1 exists.
		Orphans<TextSnippetAssignedToEntityPacket>("su", (x, Gone) => (x.TextSnippet.Id, x.AssignedTo.Id, x.AssignedTo.Type) = ("s1", Gone, Tables.UserPacket));
		Orphans<MatterParticipatingEntityPacket>("mu", (x, Gone) => (x.Matter.Id, x.Participant.Id, x.Participant.Type) = (Gone, "u1", Tables.UserPacket));
		Orphans<TaskEntryAssignedToEntityPacket>("tac", (x, Gone) => (x.TaskEntry.Id, x.AssignedTo.Id, x.AssignedTo.Type) = (Gone, "c1", Tables.ContactPacket));
		Orphans<TaskEntryRelatedEntityPacket>("tr", (x, Gone) => (x.TaskEntry.Id, x.RelatedTo.Id, x.RelatedTo.Type) = (Gone, "m1", Tables.MatterPacket));
		Orphans<ArInvoiceRelatedEntityPacket>("ir", (x, Gone) => (x.ArInvoice.Id, x.RelatedTo.Id, x.RelatedTo.Type) = (Gone, "m1", Tables.MatterPacket));
		Orphans<CommunicationRelatedEntityPacket>("cm", (x, Gone) => (x.Communication.Id, x.RelatedTo.Id, x.RelatedTo.Type) = (Gone, "m1", Tables.MatterPacket));
		Orphans<CalendarEntryRelatedEntityPacket>("cem", (x, Gone) => (x.CalendarEntry.Id, x.RelatedTo.Id, x.RelatedTo.Type) = (Gone, "m1", Tables.MatterPacket));
		Orphans<CalendarEntryParticipatingEntityPacket>("cpx", (x, Gone) => (x.CalendarEntry.Id, x.Participant.Id, x.Participant.Type) = (Gone, "c1", Tables.ContactPacket));
		// d1 is the text-line definition, so a plain text value is valid and only the parent is
		// missing.
		Orphans<CustomFieldValuePacket>("vc", (x, Gone) => (x.CustomFieldDefinition.Id, x.Value, x.Parent.Id, x.Parent.Type) = ("d1", "Lost", Gone, Tables.ContactPacket));
		Orphans<CustomFieldValuePacket>("vm", (x, Gone) => (x.CustomFieldDefinition.Id, x.Value, x.Parent.Id, x.Parent.Type) = ("d1", "Lost", Gone, Tables.MatterPacket));
		Orphans<NotePacket>("fn", (x, Gone) => (x.Subject, x.Parent.Id, x.Parent.Type) = ("Lost", Gone, Tables.DocumentFilePacket));
		Orphans<EmailAddressPacket>("e", (x, Gone) => (x.Value, x.Parent.Id, x.Parent.Type) = ("lost@dow.test", Gone, Tables.ContactPacket));
		Orphans<PhoneAddressPacket>("ph", (x, Gone) => (x.PhoneNumber, x.Parent.Id, x.Parent.Type) = ("555-0199", Gone, Tables.ContactPacket));
		Orphans<WebAddressPacket>("w", (x, Gone) => (x.Value, x.Parent.Id, x.Parent.Type) = ("https://lost.test", Gone, Tables.ContactPacket));
		Orphans<MatterParticipatingEntityPacket>("mc", (x, Gone) => (x.Matter.Id, x.Participant.Id, x.Participant.Type) = (Gone, "c1", Tables.ContactPacket));
		// Linked notes of the same type as the orphans above; their prefixes differ from xcn and
		// xmn, so each read-back sees only its own records.
		Two<NotePacket>("cn", (x, i) => (x.Subject, x.Parent.Id, x.Parent.Type) = ($"Contact note {i}", $"c{i}", Tables.ContactPacket));
		Two<NotePacket>("mn", (x, i) => (x.Description.Text, x.Parent.Id, x.Parent.Type) = ($"Matter note {i}", $"m{i}", Tables.MatterPacket));
		Two<CalendarEntryPacket>("ce", (x, i) => (x.Subject, x.Date.From, x.Created.By.Id) = ($"Hearing {i}", Day, $"u{i}"));
		Two<CommunicationPacket>("co", (x, i) => x.Body.Text = $"Letter {i}");
		Two<MatterParticipatingEntityPacket>("mu", (x, i) => (x.Matter.Id, x.Participant.Id, x.Participant.Type) = ($"m{i}", $"u{i}", Tables.UserPacket));
		Two<MatterParticipatingEntityPacket>("mc", (x, i) => (x.Matter.Id, x.Participant.Id, x.Participant.Type) = ($"m{i}", $"c{i}", Tables.ContactPacket));
		Two<TaskEntryPacket>("te", (x, i) => (x.Subject, x.Stage) = ($"Task {i}", i == 1 ? TaskEntryPacketStage.Incomplete : TaskEntryPacketStage.Complete));
		// The snippets are added without Two, so no read-back checks their result; they only serve
		// as s1 and s2 for the assignments that follow.
		Frames.AddRange(new[] { 1, 2 }.Select(i => Frame.Create<TextSnippetPacket>(x => (x.Id, x.Description) = ($"s{i}", $"Snippet {i}"))));
		Two<TextSnippetAssignedToEntityPacket>("su", (x, i) => (x.TextSnippet.Id, x.AssignedTo.Id, x.AssignedTo.Type) = ($"s{i}", $"u{i}", Tables.UserPacket));
		Two<ArInvoicePacket>("i", (x, i) => x.ReferenceCode = $"INV-{i}");
		Two<TimeActivityPacket>("ta", (x, i) => (x.Parent.Id, x.Parent.Type, x.User.Id, x.TimeActivityTemplate.Id) = ($"m{i}", Tables.MatterPacket, $"u{i}", $"tt{i}"));
		Two<ExpenseActivityPacket>("ea", (x, i) => (x.Parent.Id, x.Parent.Type, x.User.Id, x.ExpenseActivityTemplate.Id) = ($"m{i}", Tables.MatterPacket, $"u{i}", $"et{i}"));
		Two<FeeActivityPacket>("fa", (x, i) => (x.Parent.Id, x.Parent.Type, x.User.Id, x.FeeActivityTemplate.Id) = ($"m{i}", Tables.MatterPacket, $"u{i}", $"ft{i}"));
		Two<DamagePacket>("da", (x, i) => (x.Kind, x.Parent.Id, x.Parent.Type) = (i == 1 ? "Operating" : "Analytical", $"m{i}", Tables.MatterPacket));
		Two<TaskEntryAssignedToEntityPacket>("tac", (x, i) => (x.TaskEntry.Id, x.AssignedTo.Id, x.AssignedTo.Type) = ($"te{i}", $"c{i}", Tables.ContactPacket));
		Two<TaskEntryAssignedToEntityPacket>("tau", (x, i) => (x.TaskEntry.Id, x.AssignedTo.Id, x.AssignedTo.Type) = ($"te{i}", $"u{i}", Tables.UserPacket));
		Two<TaskEntryRelatedEntityPacket>("tr", (x, i) => (x.TaskEntry.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"te{i}", $"m{i}", Tables.MatterPacket));
		// The participant here is a task entry, te1 or te2, linked to task category tc1 or tc2.
		Two<TaskEntryCategoryParticipatingEntityPacket>("tcp", (x, i) => (x.TaskEntryCategory.Id, x.Participant.Id, x.Participant.Type) = ($"tc{i}", $"te{i}", Tables.TaskEntryPacket));
		Two<ArInvoiceRelatedEntityPacket>("ir", (x, i) => (x.ArInvoice.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"i{i}", $"m{i}", Tables.MatterPacket));
		Two<DocumentFolderPacket>("df", (x, i) => (x.Folder.RelativePath, x.Parent.Id, x.Parent.Type, x.DocumentCategory.Id) = ($"Pleadings {i}", $"m{i}", Tables.MatterPacket, $"dc{i}"));
		Two<DocumentFilePacket>("f", (x, i) => (x.File.Name, x.File.Extension, x.Parent.Id, x.Parent.Type) = ($"Brief {i}", ".pdf", $"c{i}", Tables.ContactPacket));
		Two<CustomFieldValuePacket>("vc", (x, i) => (x.CustomFieldDefinition.Id, x.Value, x.Parent.Id, x.Parent.Type) = ("d1", $"Text {i}", $"c{i}", Tables.ContactPacket));
		// The matter values of the pick-list field d2 take preset ids as their values.
		Two<CustomFieldValuePacket>("vm", (x, i) => (x.CustomFieldDefinition.Id, x.Value, x.Parent.Id, x.Parent.Type) = ("d2", $"p{i}", $"m{i}", Tables.MatterPacket));
		Two<CustomFieldValuePacket>("vf", (x, i) => (x.CustomFieldDefinition.Id, x.Value, x.Parent.Id, x.Parent.Type) = ("d1", $"Text {i}", $"f{i}", Tables.DocumentFilePacket));
		Two<NotePacket>("fn", (x, i) => (x.Subject, x.Parent.Id, x.Parent.Type) = ($"File note {i}", $"f{i}", Tables.DocumentFilePacket));
		Two<NotePacket>("dn", (x, i) => (x.Subject, x.Parent.Id, x.Parent.Type) = ($"Folder note {i}", $"df{i}", Tables.DocumentFolderPacket));
		Two<CommunicationRelatedDocumentFilePacket>("cf", (x, i) => (x.Communication.Id, x.DocumentFile.Id) = ($"co{i}", $"f{i}"));
		Two<CommunicationRelatedEntityPacket>("cm", (x, i) => (x.Communication.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"co{i}", $"m{i}", Tables.MatterPacket));
		Two<CommunicationParticipatingEntityPacket>("cpc", (x, i) => (x.Communication.Id, x.Participant.Id, x.Participant.Type) = ($"co{i}", $"c{i}", Tables.ContactPacket));
		Two<CommunicationParticipatingEntityPacket>("cpu", (x, i) => (x.Communication.Id, x.Participant.Id, x.Participant.Type) = ($"co{i}", $"u{i}", Tables.UserPacket));
		Two<CalendarEntryCategoryParticipatingEntityPacket>("cec", (x, i) => (x.CalendarEntryCategory.Id, x.Participant.Id, x.Participant.Type) = ($"cc{i}", $"ce{i}", Tables.CalendarEntryPacket));
		Two<CalendarEntryRelatedEntityPacket>("cem", (x, i) => (x.CalendarEntry.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"ce{i}", $"m{i}", Tables.MatterPacket));
		Two<CalendarEntryParticipatingEntityPacket>("cpx", (x, i) => (x.CalendarEntry.Id, x.Participant.Id, x.Participant.Type) = ($"ce{i}", $"c{i}", Tables.ContactPacket));
		Two<CalendarEntryParticipatingEntityPacket>("cpy", (x, i) => (x.CalendarEntry.Id, x.Participant.Id, x.Participant.Type) = ($"ce{i}", $"u{i}", Tables.UserPacket));
		Two<EmailAddressPacket>("e", (x, i) => (x.Value, x.Parent.Id, x.Parent.Type) = ($"cy{i}@dow.test", $"c{i}", Tables.ContactPacket));
		Two<WebAddressPacket>("w", (x, i) => (x.Value, x.Parent.Id, x.Parent.Type) = ($"https://dow{i}.test", $"c{i}", Tables.ContactPacket));
		Two<PostalAddressPacket>("pt", (x, i) => (x.City, x.Parent.Id, x.Parent.Type) = ($"Austin {i}", $"c{i}", Tables.ContactPacket));
		Two<SocialAddressPacket>("so", (x, i) => (x.Alias, x.Parent.Id, x.Parent.Type) = ($"@dow{i}", $"c{i}", Tables.ContactPacket));
		Two<PhoneAddressPacket>("ph", (x, i) => (x.PhoneNumber, x.Parent.Id, x.Parent.Type) = ($"555-010{i}", $"c{i}", Tables.ContactPacket));
		// Amounts come out as 10 and 20, each posted against bank account b1 or b2 and matter m1
		// or m2.
		Two<GlActivityPacket>("gl", (x, i) => (x.Amount, x.Parent.Id, x.Parent.Type, x.GlBankAccount.Id) = (10m * i, $"m{i}", Tables.MatterPacket, $"b{i}"));
		// The seeding context is closed before the run, so the engine starts from a committed
		// store.
		using (var Context = Store.Connect())
		{
			// The schema must exist before any frame can be added.
			await Context.EnsureCreatedAsync();
			Context.AddRange(Frames);
			await Context.SaveChangesAsync();
		}

		// One run of the simulated injector over the whole seeded store, with its options passed
		// through EngineRun.EveryInclude.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new SimulationOptions()), Store, new RunLog());

		// No request is made: each frame of each kind keeps its own id as its result.
		using var Check = Store.Connect();
		// Each read-back must return exactly its two frames; an overlapping prefix or a lost
		// record changes the count.
		foreach (var Kind in Kinds)
		{
			var Results = await Kind(Check);
			Assert.Equal(2, Results.Count);
			// A simulated inject gives each record its own id as its result, e.g. contact c1 gets
			// result c1.
			Assert.All(Results, x => Assert.Equal(x.Id, x.Result));
		}
		// A contact taking part in a matter is checked as a contact only, never looked up (and
		// failed) among the users.
		Assert.All(await Check.DbSet<MatterParticipatingEntityPacket>().Where(x => x.Id.StartsWith("mc")).ToListAsync(), x => Assert.DoesNotContain("No final c", x.History.Log));
		// Each record whose reference has no result keeps no result and its own missing reference
		// as its error.
		foreach (var Kind in OrphanKinds)
		{
			var Results = await Kind(Check);
			// All twenty orphans of each kind must still be present after the run.
			Assert.Equal(Orphan_Count, Results.Count);
			// An orphan is left without a result.
			Assert.All(Results, x => Assert.True(x.Result.IsBlank()));
			// x.Id[1..] drops the leading x, so for xm7 the error must start with "No final gom7
			// has been assigned to column ".
			Assert.All(Results, x => Assert.StartsWith($"No final go{x.Id[1..]} has been assigned to column ", x.Error));
		}
	}
}
