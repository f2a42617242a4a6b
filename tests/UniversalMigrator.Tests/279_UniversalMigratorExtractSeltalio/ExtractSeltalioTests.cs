using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.Seltalio;
using UniversalMigrator.Tests.Extract.AmazonS3;
using Module = UniversalMigrator.Extract.Seltalio;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Seltalio;

/// <summary>
/// The Seltalio extractor (a package on Salesforce): an individual account and a matter read
/// through the REST API into the store, against an in-memory service.
/// </summary>
public sealed class ExtractSeltalioTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Extract_AnIndividualAccountAndItsMatter()
	{
		var Service = new SeltalioService
		{
			Tables = { ["User"] = "005", ["RecordType"] = "012", ["Account"] = "001", ["seltalio_pm__Matter__c"] = "a0M" },
			Records =
			{
				["User"] = ["""{"Id":"005000000000001AAA","FirstName":"Ann","LastName":"Lee","Username":"ann@firm.test","Email":"ann@firm.test","IsActive":true}"""],
				["RecordType"] = ["""{"Id":"012000000000001AAA","Name":"Individual","DeveloperName":"Individual","NamespacePrefix":"seltalio_pm","SobjectType":"Account","IsActive":true}"""],
				["Account"] = ["""{"Id":"001000000000001AAA","Name":"Bob Roe","RecordTypeId":"012000000000001AAA","seltalio_pm__First_Name__c":"Bob","seltalio_pm__Last_Name__c":"Roe","seltalio_pm__Phone_Mobile__c":"555-0101"}"""],
				["seltalio_pm__Matter__c"] = ["""{"Id":"a0M000000000001AAA","Name":"MAT-1","seltalio_pm__Display_Name__c":"Roe v. Smith","seltalio_pm__Client__c":"001000000000001AAA","seltalio_pm__Status__c":"Closed"}"""],
			},
			Picklists = { [("seltalio_pm__Matter__c", "seltalio_pm__Status__c")] = ["Open", "Closed"] },
		};
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_Contact = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_Matter = new() { Include = true },
		};
		var Log = new RunLog();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Level >= global::Framework.LogLevel.Error);
		using var Context = Store.Connect();
		// The account's record type makes it a person.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("001000000000001AAA", ContactPacketKind.Person, "Bob Roe", "Bob", "Roe"), (Contact.Id, Contact.Final.Kind, Contact.Final.FullName, Contact.Final.FirstName, Contact.Final.LastName));
		var Phone = Assert.Single(await Context.DbSet<PhoneAddressPacket>().ToListAsync());
		Assert.Equal(("555-0101", AddressPacketLocation.Mobile), (Phone.Final.PhoneNumber, Phone.Final.Location));
		// The status that is the picklist's closed value closes the matter.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("a0M000000000001AAA", "MAT-1", "Roe v. Smith", "001000000000001AAA", PacketStatus.Closed), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.ClientContact.Id, Matter.Final.Status));
	}

	/// <summary>
	/// A DocRio document becomes a file and its latest version in the store, both under the
	/// document's id; the version takes the file type's extension.
	/// </summary>
	[Fact]
	public async Task Extract_ADocRioDocumentAsFileAndLatestVersion()
	{
		var Service = new SeltalioService
		{
			Tables = { ["User"] = "005", ["seltalio_docs__File__c"] = "a1F" },
			Records =
			{
				["User"] = ["""{"Id":"005000000000001AAA","Username":"ann@firm.test","Email":"ann@firm.test","IsActive":true}"""],
				["seltalio_docs__File__c"] = ["""{"Id":"a1F000000000001AAA","Name":"Retainer","seltalio_docs__File_Type__c":"application/pdf","seltalio_docs__Latest_Version_Formula__c":2}"""],
			},
		};
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
		};
		var Log = new RunLog();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocRioDocumentFileAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Level >= global::Framework.LogLevel.Error);
		using var Context = Store.Connect();
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("a1F000000000001AAA", "Retainer", "pdf"), (File.Id, File.Final.File.Name, File.Final.File.Extension));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("a1F000000000001AAA", "a1F000000000001AAA", "pdf"), (Version.Id, Version.Final.DocumentFile.Id, Version.Final.File.Extension));
	}
}
