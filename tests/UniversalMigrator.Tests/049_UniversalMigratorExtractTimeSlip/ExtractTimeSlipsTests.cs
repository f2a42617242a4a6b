using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TimeSlips;
using Legacy = UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Tests.Extract.TimeSlips;

/// <summary>
/// The TimeSlips extractor. Its tables are read by name from the product's own files, and the
/// client-matter query is in a text table that is not in this repository, so the test hands the
/// name, user, text snippet and client-matter rows to the agents in place of those queries and
/// runs the module's agents over them.
/// </summary>
public sealed class ExtractTimeSlipsTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Legacy.Name Name(long Id, Legacy.NameType Type, string Nickname2, string FullName, long Classification) => new()
	{
		Id = Id, NameType = Type, Nickname1 = "", Nickname2 = Nickname2, FullName = FullName, Classification = Classification, Flags = 0, DocPath = "",
	};

	private static Legacy.ClientMatter ClientMatter(long Id, string InReferenceTo) => new()
	{
		Id = Id,
		Address1_Line1 = "1 Main St", Address1_Line2 = "", Address1_Line3 = "", Address1_Line4 = "", Address1_City = "Springfield", Address1_Region = "IL", Address1_PostalCode = "62701",
		Address2_Line1 = "", Address2_Line2 = "", Address2_Line3 = "", Address2_Line4 = "", Address2_City = "", Address2_Region = "", Address2_PostalCode = "",
		Phone1 = "555-0100", Phone2 = "", Phone3 = "", Email = "jo@doe.test", InReferenceTo = InReferenceTo, Notes = "", AdditionalEmails = [],
	};

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (Connection, Type, Token) => new[] { Name(1, Legacy.NameType.User, "AL", "Ann Lee", 1), Name(7, Legacy.NameType.Client, "DOE-1", "Jo Doe", 1), Name(8, Legacy.NameType.Client, "ACME-2", "Acme Corp", 255) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.User { Id = 1, Initials = "AL", EmailAddresses = ["ann@lee.test"] } }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.TextSnippet { Id = 3, Abbreviation = "tc", Expansion = @"{\rtf1\ansi Telephone call}" } }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { ClientMatter(7, "Estate of Doe"), ClientMatter(8, "Lease") }.ToAsyncEnumerable() },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = "", ConnectionType = DatabaseConnectionType.Sqlite },
		Target_TimeZone = new(),
		Include_User = new() { Include = true },
		Include_TextSnippet = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_Matter = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersSnippetsContactsAndMatters()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TextSnippetAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent_ClientMatter>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent_ClientMatter>()));

		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => x.Error!.ToString()));
		using var Context = Store.Connect();
		// The user takes its name from the name record with its id, and is live while that is open.
		Assert.Equal([("1", "AL", "Ann", "Lee", "ann@lee.test", PacketStatus.Real)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status)));
		// The snippet's rich text becomes plain text.
		Assert.Equal([("tc", "Telephone call")], (await Context.DbSet<TextSnippetPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Description.Trim())));

		// A contact's code and name come from its name record; a deleted name marks it deleted.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status));
		Assert.Equal([("7", "DOE-1", PacketStatus.Open), ("8", "ACME-2", PacketStatus.Deleted)], Contacts);
		Assert.Contains(await Context.DbSet<PostalAddressPacket>().ToListAsync(), x => x.Final.Street1 == "1 Main St" && x.Final.City == "Springfield");
		Assert.Contains(await Context.DbSet<EmailAddressPacket>().ToListAsync(), x => x.Final.Value == "jo@doe.test");

		// Each client row is also a matter of its own client, described by its reference line.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.Subject, x.Final.Description));
		Assert.Equal([("7", "7", "Jo Doe", "Estate of Doe"), ("8", "8", "Acme Corp", "Lease")], Matters);
	}
}
