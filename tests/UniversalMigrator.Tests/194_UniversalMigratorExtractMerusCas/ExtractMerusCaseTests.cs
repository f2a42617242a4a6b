using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.MerusCase;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.MerusCase;

/// <summary>
/// The MerusCase extractor against a local site that answers the service's lists from the test's
/// own data, at paths named after the members of the client's path table (whose text is not in
/// this repository; a real run stops at those paths). Users, matter stages, practice areas, contact
/// categories, matters with their contacts, users and custom fields, contacts and time and expense
/// entries come out through the module's own engine phases; every other list answers empty.
/// </summary>
public sealed class ExtractMerusCaseTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly Shard Shard;

	public ExtractMerusCaseTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		var HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		Shard = new Shard { Scheme = "http", HostName = HostName };
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	private static readonly Dictionary<string, string> Replies = new()
	{
		["/UserItem"] = """{"User":{"Id":7,"Firm_Id":1,"Full_Name":"Ann Lee"},"Email":{"Email_Address":"ann@firm.test"}}""",
		["/UserList"] = """[{"Id":7,"Is_Active":1,"Initials":"AL","First_Name":"Ann","Last_Name":"Lee"},{"Id":8,"Is_Active":0,"Initials":"BR"}]""",
		["/MatterStageList"] = """[{"Id":1,"Slug":"active","Status":"Open"},{"Id":2,"Slug":"closed","Status":"Closed"}]""",
		["/PracticeAreaList"] = """[{"Id":3,"Name":"Injury"},{"Id":4,"Name":"Probate"}]""",
		["/PeopleTypeList"] = """[{"Id":20,"Type":"Witness","Display_Order":1},{"Id":21,"Type":"Expert","Display_Order":2}]""",
		["/PartyGroupList"] = """[{"Id":30,"GroupName":"Defense"},{"Id":31,"GroupName":"Plaintiff"}]""",
		["/MatterCustomFieldDefinition"] = """[{"Id":40,"Type_Name":"Text","Is_Active":true,"Description":"Judge"},{"Id":41,"Type_Name":"Bool","Is_Active":false,"Description":"Sealed"}]""",
		["/MatterList"] = """[{"Id":5},{"Id":6},{"Id":7}]""",
		["/MatterItem/5"] = """{"Id":5,"CaseFile":{"Id":5,"File_Number":"M-5","Name":"Lee v Roe","Case_Status_Id":2,"Case_Type_Id":3,"BillTo_Contact_Id":11,"Attorney_Responsible":7},"Applicant":{"Contact":{"Id":10}}}""",
		["/MatterItem/6"] = """{"Id":6,"Errors":[{"ErrorType":"NotFound","ErrorMessage":"gone"}]}""",
		["/MatterItem/7"] = """{"Id":7,"CaseFile":{"Id":7,"File_Number":"M-7","Name":"Ray estate","Case_Status_Id":1,"Case_Type_Id":4,"BillTo_Contact_Id":11}}""",
		["/ContactItem/10"] = """{"Contact":{"Id":10,"First_Name":"Ann","Last_Name":"Lee"}}""",
		["/ContactItem/11"] = """{"Contact":{"Id":11,"Name":"Bill Co"}}""",
		["/MatterParticipatingContactList/5"] = """[{"Id":50,"ContactId":10,"MatterParticipatingContactRoleId":20,"Notes":"Saw it"}]""",
		["/MatterParticipatingContactList/7"] = """[{"Id":51,"ContactId":11,"MatterParticipatingContactRoleId":21,"People_Type_Detail":"Actuary"}]""",
		["/MatterCustomFieldValueList/5"] = """[{"Id":60,"Case_File_Id":5,"Field_Id":40,"Data_VarChar":"Judge Roy"},{"Id":61,"Case_File_Id":5,"Field_Id":41,"Data_Boolean":true}]""",
		["/LedgerEntryList/5"] = """[{"Id":70,"Ledger_Type_Id":"TimeActivities","Case_File_Id":5,"User_Id":7,"Hours":"1.5","Hourly_Rate":"200","Amount":300,"Description":"Call"}]""",
		["/LedgerEntryList/7"] = """[{"Id":71,"Ledger_Type_Id":"TimeActivities","Case_File_Id":7,"User_Id":7,"Hours":"0.5","Hourly_Rate":"100","Amount":50,"Description":"Letter"},{"Id":72,"Ledger_Type_Id":"ExpenseActivities","Case_File_Id":7,"User_Id":7,"Item_Qty":"2","Unit_Cost":"5","Amount":10,"Description":"Copies"}]""",
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Body = Replies.GetValueOrDefault(Context.Request.Url!.AbsolutePath, "[]");
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_UsersMattersContactsAndTime()
	{
		var Session = SessionApiClientTokens.FromDictionary("test", new Dictionary<string, string> { ["Session"] = "s1" })!;
		var Client = await ApiClient.FromSessionTokenAsync(Shard, Session);
		Assert.NotNull(Client);
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("7", "AL", PacketStatus.Active), ("8", "BR", PacketStatus.Inactive)], Users.Select(x => (x.Id, x.ReferenceCode, x.Status)));
		Assert.Equal([("1", "Open"), ("2", "Closed")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("3", "Injury"), ("4", "Probate")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(["Defense", "Expert", "Plaintiff", "Witness"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());

		// A stage's slug gives its matter's status, and the applicant, else the bill-to contact, is
		// the client; the second matter has no case file (the mistake), so it is kept as deleted
		// beside the service's error.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("5", "M-5", PacketStatus.Archived, "10", "2", "3"), ("6", "", PacketStatus.Deleted, "", "", ""), ("7", "M-7", PacketStatus.Active, "11", "1", "4")],
			Matters.Select(x => (x.Id, x.ReferenceCode, x.Status, x.ClientContact.Id, x.MatterStage.Id, x.PracticeArea.Id)));
		var Errors = (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Original).ToList();
		Assert.Equal([("NotFound", "gone", "6")], Errors.Select(x => (x.ReferenceCode, x.Description, x.Parent.Id)));

		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("10", ContactPacketKind.Person, "Ann Lee"), ("11", ContactPacketKind.Company, "Bill Co")],
			Contacts.Select(x => (x.Id, x.Kind, x.FullName)));
		// Each matter's contacts with their role (its people type and detail) and notes; the
		// responsible attorney is a user of the matter.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("5", "10", "Witness"), ("7", "11", Frame.AggregateId("Expert", "Actuary"))],
			Participants.Where(x => x.Participant.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)).Order());
		Assert.Equal([("5", "7", CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			Participants.Where(x => x.Participant.Type == MigrationDbContextTables.UserPacket && x.Participant.Id != "").Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)));
		Assert.Equal([("Saw it", "10")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Description.Text, x.Final.Parent.Id)));

		// The matter custom fields and their values.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("Judge", CustomFieldDefinitionPacketKind.TextLine), ("Sealed", CustomFieldDefinitionPacketKind.CheckBox)],
			Definitions.Where(x => x.Subject is "Judge" or "Sealed").Select(x => (x.Subject, x.Kind)).Order());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("Judge", "Judge Roy", "5"), ("Sealed", CustomFieldValuePacket.StringValue(true), "5")],
			Values.Where(x => x.Id.Contains("CustomFieldValue")).Select(x => (Definitions.Single(y => y.Id == x.CustomFieldDefinition.Id).Subject, x.Value, x.Parent.Id)).Order());

		// The service's amounts are negated, and the hours, rates and quantities come from their texts.
		var Time = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("70", TimeSpan.FromHours(1.5), 200m, -300m, "5"), ("71", TimeSpan.FromHours(0.5), 100m, -50m, "7")], Time.Select(x => (x.Id, x.Duration, x.HourlyRate, x.Total.Override, x.Parent.Id)));
		var Expense = Assert.Single(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Original;
		Assert.Equal(("72", "Copies", "7"), (Expense.Id, Expense.Description, Expense.Parent.Id));
	}
}
