using System.Collections.Immutable;
using System.Data;
using System.Reflection;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.NorveVex.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.NorveVex;

namespace UniversalMigrator.Tests.Extract.NorveVex;

using Contact = UniversalMigrator.Extract.NorveVex.Legacy.Contact;
using User = UniversalMigrator.Extract.NorveVex.Legacy.User;

/// <summary>
/// The NorveVex extractor. Its queries sit in text tables that are not in this repository (the
/// contact query is a filter alone), so the rows are put in place of them: the contacts are read
/// by the contact record's own parser from a SQLite table whose columns are the column table's
/// names; users, picklist items and text labels are given as records.
/// </summary>
public sealed class ExtractNorveVexTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"norvevex-{Guid.NewGuid():N}.sqlite");

	public ExtractNorveVexTests()
	{
		var Columns = typeof(Schema.Contacts).GetFields().Select(x => $"\"{x.GetValue(null)}\"");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// An empty type is the first type the (empty) type table names, a signing-in one; "X" is
		// none of them.
		Command.CommandText = $"""
			CREATE TABLE contacts ({string.Join(", ", Columns)});
			INSERT INTO contacts (Id, Type, IsArchived, ContactCategoryId, Gender, EmployerContactId, Name_0_First, Name_0_Last, Address_Mailing_Street, Address_Mailing_City, Phone_Cell, Email1, Height_Feet, Height_Inches, Created_At, Updated_At)
				VALUES (1, '', 0, 3, 2, 0, 'Ann', 'Lee', '1 Main St', 'Austin', '555-0101', 'ann@lee.test', 5, 6, '2024-01-02', '2024-01-03'),
				       (2, 'X', 1, 3, 0, 1, 'Bob', 'Ray', '', '', '', '', 0, 0, '2024-01-02', '2024-01-03');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Contacts(string Db) : ContactCache
	{
		private static readonly DataReaderParserFactory<Contact, DataReaderParserContext> Parser = typeof(Contact)
			.GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<Contact, DataReaderParserContext>>();

		protected override IAsyncEnumerable<Contact> GetValuesAsync() => LegacyParser.ListAsync($"Data Source={Db}", DatabaseConnectionType.Sqlite, Parser, "SELECT * FROM contacts");
	}

	private sealed class Users : UserCache
	{
		protected override async IAsyncEnumerable<User> GetValuesAsync()
		{
			yield return new() { Id = 10, ContactId = 1, IsActive = false, UserName = "alee" };
			yield return new() { Id = 11, ContactId = 2, IsActive = true, UserName = "bray" };
		}
	}

	private sealed class PicklistItems : CustomPicklistItemCache
	{
		protected override async IAsyncEnumerable<CustomPicklistItem> GetValuesAsync()
		{
			yield return new() { Id = 1, CustomPicklistId = 1, Subject = "SMS opt-out" };
		}
	}

	private sealed class PicklistLabels : CustomPicklistLabelCache
	{
		protected override IAsyncEnumerable<CustomPicklistLabel> GetValuesAsync() => AsyncEnumerable.Empty<CustomPicklistLabel>();
	}

	private sealed class TextLabels : CustomTextLabelCache
	{
		protected override async IAsyncEnumerable<CustomTextLabel> GetValuesAsync()
		{
			yield return new() { Id = 1, FirmId = 1, Labels = ImmutableDictionary<long, string>.Empty.Add(1, "Union member") };
		}
	}

	private void Sources(ContainerBuilder Builder)
	{
		Builder.RegisterInstance(new Contacts(Source) { LegacyDb = null! }).As<ContactCache>();
		Builder.RegisterInstance(new Users { LegacyDb = null! }).As<UserCache>();
		Builder.RegisterInstance(new PicklistItems { LegacyDb = null! }).As<CustomPicklistItemCache>();
		Builder.RegisterInstance(new PicklistLabels { LegacyDb = null! }).As<CustomPicklistLabelCache>();
		Builder.RegisterInstance(new TextLabels { LegacyDb = null! }).As<CustomTextLabelCache>();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactRelatedContact = new() { Include = true },
		Include_ContactCustomFieldDefinition = new() { Include = true },
		Include_ContactCustomFieldPreset = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersContactsAndTheirCustomFields()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), Sources,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactCustomFieldDefinitionAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		using var Context = Store.Connect();
		// Only a user whose contact signs in is one; an inactive user is kept as deleted, named
		// after its contact.
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal(("10", PacketStatus.Deleted, "Ann Lee", "alee", "ann@lee.test"), (User.Id, User.Final.Status, User.Final.FullName, User.Final.UserName, User.Final.Email));

		// An archived contact is archived; blank address, phone and e-mail slots make nothing.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Status));
		Assert.Equal([("1", "Ann Lee", PacketStatus.Active), ("2", "Bob Ray", PacketStatus.Archived)], Contacts);
		Assert.Equal([("1", "Austin")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City)));
		Assert.Equal(["555-0101"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		Assert.Equal(["ann@lee.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		// Only the contact with an employer is linked to it.
		Assert.Equal([("1", "2")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)));

		// Picklist and text field definitions take their subjects from the picklist items and the
		// firm's text labels, under the ids that the contacts' values point at.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal("SMS opt-out", Definitions[Frame.AggregateId(MigrationDbContextTables.ContactPacket, Frame.PrefixId(nameof(CustomPicklistLabel), 1))].Subject);
		Assert.Equal("Union member", Definitions[Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String1)].Subject);

		// The contact's gender and height are values of their definitions; the gender value is the
		// id of the gender preset it names.
		var GenderDefinition = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender);
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.All(Presets.Values, x => Assert.Equal(GenderDefinition, x.CustomFieldDefinition.Id));
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == "1").ToDictionary(x => x.Final.CustomFieldDefinition.Id, x => x.Final.Value);
		Assert.Equal("Female", Presets[Values[GenderDefinition]].Subject);
		Assert.Equal("66", Values[Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Height)]);
	}
}
