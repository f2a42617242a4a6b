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
	private readonly TestStore Store = new();
	private readonly List<object> Frames = [];
	private readonly List<Func<MigrationDbContext, Task<List<(string Id, string Result)>>>> Kinds = [];

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Two frames of the kind, ids Prefix1 and Prefix2, each set by its number.
	/// </summary>
	private void Two<T>(string Prefix, Action<T, int> Set) where T : Packet, new()
	{
		foreach (var i in new[] { 1, 2 })
			Frames.Add(Frame.Create<T>(x => { x.Id = $"{Prefix}{i}"; Set(x, i); }));
		Kinds.Add(async x => (await x.DbSet<T>().ToListAsync()).Where(y => y.Id.StartsWith(Prefix)).Select(y => (y.Id, y.Result.Id)).ToList());
	}

	[Fact]
	public async Task Inject_AcceptsEveryKind_AndFailsTheMatterWhoseClientIsMissing()
	{
		var Day = new DateTimeOffset(2024, 5, 1, 9, 0, 0, TimeSpan.Zero);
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
		Two<CustomFieldPresetPacket>("p", (x, i) => (x.Subject, x.CustomFieldDefinition.Id) = ($"Choice {i}", "d2"));
		Two<TagRelatedEntityPacket>("tcr", (x, i) => (x.Tag.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"t{i}", $"c{i}", Tables.ContactPacket));
		Two<TagRelatedEntityPacket>("tmr", (x, i) => (x.Tag.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"t{i}", $"m{i}", Tables.MatterPacket));
		Two<ContactRelatedEntityPacket>("cr", (x, i) => (x.Parent.Id, x.Parent.Type, x.Parent.Kind, x.Child.Id, x.Child.Type) = ($"c{3 - i}", Tables.ContactPacket, ContactRelatedEntityPacketKind.Employer, $"c{i}", Tables.ContactPacket));
		Two<CustomFieldCategoryParticipatingEntityPacket>("gd", (x, i) => (x.CustomFieldCategory.Id, x.Participant.Id, x.Participant.Type) = ($"g{i}", $"d{i}", Tables.CustomFieldDefinitionPacket));
		Two<MatterPacket>("m", (x, i) => (x.Subject, x.Status, x.ClientContact.Id, x.PracticeArea.Id) = ($"Matter {i}", PacketStatus.Active, $"c{i}", $"pa{i}"));
		// The harmless mistake: a matter whose client is not in the store.
		Frames.Add(Frame.Create<MatterPacket>(x => (x.Id, x.Subject, x.Status, x.ClientContact.Id) = ("orphan", "Will", PacketStatus.Active, "c9")));
		Two<NotePacket>("cn", (x, i) => (x.Subject, x.Parent.Id, x.Parent.Type) = ($"Contact note {i}", $"c{i}", Tables.ContactPacket));
		Two<NotePacket>("mn", (x, i) => (x.Description.Text, x.Parent.Id, x.Parent.Type) = ($"Matter note {i}", $"m{i}", Tables.MatterPacket));
		Two<CalendarEntryPacket>("ce", (x, i) => (x.Subject, x.Date.From, x.Created.By.Id) = ($"Hearing {i}", Day, $"u{i}"));
		Two<CommunicationPacket>("co", (x, i) => x.Body.Text = $"Letter {i}");
		Two<MatterParticipatingEntityPacket>("mu", (x, i) => (x.Matter.Id, x.Participant.Id, x.Participant.Type) = ($"m{i}", $"u{i}", Tables.UserPacket));
		Two<MatterParticipatingEntityPacket>("mc", (x, i) => (x.Matter.Id, x.Participant.Id, x.Participant.Type) = ($"m{i}", $"c{i}", Tables.ContactPacket));
		Two<TaskEntryPacket>("te", (x, i) => (x.Subject, x.Stage) = ($"Task {i}", i == 1 ? TaskEntryPacketStage.Incomplete : TaskEntryPacketStage.Complete));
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
		Two<TaskEntryCategoryParticipatingEntityPacket>("tcp", (x, i) => (x.TaskEntryCategory.Id, x.Participant.Id, x.Participant.Type) = ($"tc{i}", $"te{i}", Tables.TaskEntryPacket));
		Two<ArInvoiceRelatedEntityPacket>("ir", (x, i) => (x.ArInvoice.Id, x.RelatedTo.Id, x.RelatedTo.Type) = ($"i{i}", $"m{i}", Tables.MatterPacket));
		Two<DocumentFolderPacket>("df", (x, i) => (x.Folder.RelativePath, x.Parent.Id, x.Parent.Type, x.DocumentCategory.Id) = ($"Pleadings {i}", $"m{i}", Tables.MatterPacket, $"dc{i}"));
		Two<DocumentFilePacket>("f", (x, i) => (x.File.Name, x.File.Extension, x.Parent.Id, x.Parent.Type) = ($"Brief {i}", ".pdf", $"c{i}", Tables.ContactPacket));
		Two<CustomFieldValuePacket>("vc", (x, i) => (x.CustomFieldDefinition.Id, x.Value, x.Parent.Id, x.Parent.Type) = ("d1", $"Text {i}", $"c{i}", Tables.ContactPacket));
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
		Two<GlActivityPacket>("gl", (x, i) => (x.Amount, x.Parent.Id, x.Parent.Type, x.GlBankAccount.Id) = (10m * i, $"m{i}", Tables.MatterPacket, $"b{i}"));
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(Frames);
			await Context.SaveChangesAsync();
		}

		await EngineRun.RunAsync(EngineRun.EveryInclude(new SimulationOptions()), Store, new RunLog());

		// No request is made: each frame of each kind keeps its own id as its result.
		using var Check = Store.Connect();
		foreach (var Kind in Kinds)
		{
			var Results = await Kind(Check);
			Assert.Equal(2, Results.Count);
			Assert.All(Results, x => Assert.Equal(x.Id, x.Result));
		}
		// The matter whose client has no result keeps no result and an error naming the reference.
		var Missing = await Check.DbSet<MatterPacket>().SingleAsync(x => x.Id == "orphan");
		Assert.True(Missing.Result.Id.IsBlank());
		Assert.False(Missing.Error.Subject.IsBlank());
	}
}
