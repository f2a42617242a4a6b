using System.Collections.Immutable;
using System.Data;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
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
/// names; users, picklist items and labels and text labels are given as records.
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
			INSERT INTO contacts (Id, Type, IsArchived, ContactCategoryId, Gender, EmployerContactId, Name_0_First, Name_0_Last, Address_Mailing_Street, Address_Mailing_City, Phone_Cell, Email1, Website,
				Height_Feet, Height_Inches, CustomStringValue01, CustomPicklistValue1, Created_At, Updated_At)
				VALUES (1, '', 0, 3, 2, 0, 'Ann', 'Lee', '1 Main St', 'Austin', '555-0101', 'ann@lee.test', 'https://lee.test', 5, 6, 'yes', 1, '2024-01-02', '2024-01-03'),
				       (2, 'X', 1, 3, 0, 1, 'Bob', 'Ray', '', '', '', '', '', 0, 0, '', 0, '2024-01-02', '2024-01-03'),
				       (3, '', 0, 4, 1, 1, 'Cy', 'Dow', '2 Elm St', 'Dallas', '555-0303', 'cy@dow.test', 'https://dow.test', 6, 0, 'no', 2, '2024-01-02', '2024-01-03');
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
			yield return new() { Id = 12, ContactId = 3, IsActive = true, UserName = "cdow" };
		}
	}

	private sealed class PicklistItems : CustomPicklistItemCache
	{
		protected override async IAsyncEnumerable<CustomPicklistItem> GetValuesAsync()
		{
			yield return new() { Id = 1, CustomPicklistId = 1, Subject = "SMS opt-out" };
			yield return new() { Id = 2, CustomPicklistId = 2, Subject = "Referral" };
		}
	}

	private sealed class PicklistLabels : CustomPicklistLabelCache
	{
		protected override async IAsyncEnumerable<CustomPicklistLabel> GetValuesAsync()
		{
			yield return new() { Id = 1, Subject = "Opt-outs" };
			yield return new() { Id = 2, Subject = "Sources" };
		}
	}

	private sealed class TextLabels : CustomTextLabelCache
	{
		protected override async IAsyncEnumerable<CustomTextLabel> GetValuesAsync()
		{
			yield return new() { Id = 1, FirmId = 1, Labels = ImmutableDictionary<long, string>.Empty.Add(1, "Union member").Add(2, "Veteran") };
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_EveryKind()
	{
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Contacts(Source) { LegacyDb = null! }, new Users { LegacyDb = null! },
			new PicklistItems { LegacyDb = null! }, new PicklistLabels { LegacyDb = null! }, new TextLabels { LegacyDb = null! });

		using var Context = Store.Connect();
		// Only a user whose contact signs in is one; an inactive user is kept as deleted, named
		// after its contact.
		Assert.Equal([("10", PacketStatus.Deleted, "Ann Lee", "alee", "ann@lee.test"), ("12", PacketStatus.Active, "Cy Dow", "cdow", "cy@dow.test")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.FullName, x.Final.UserName, x.Final.Email)).Order());

		// An archived contact is archived; blank address, phone, e-mail and web slots make nothing.
		Assert.Equal([("1", "Ann Lee", PacketStatus.Active), ("2", "Bob Ray", PacketStatus.Archived), ("3", "Cy Dow", PacketStatus.Active)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());
		Assert.Equal([("1", "Austin", "1 Main St"), ("3", "Dallas", "2 Elm St")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City, x.Final.Street1)).Order());
		Assert.Equal([("1", "555-0101"), ("3", "555-0303")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("1", "ann@lee.test"), ("3", "cy@dow.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("1", "https://lee.test"), ("3", "https://dow.test")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("1", "3"), ("2", "3"), ("3", "4")], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// Only the contacts with an employer are linked to it.
		Assert.Equal([("1", "2"), ("1", "3")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)).Order());

		// Picklist and text field definitions take their subjects from the picklist items and the
		// firm's text labels, under the ids that the contacts' values point at.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		string Definition(string Name) => Frame.AggregateId(MigrationDbContextTables.ContactPacket, Name);
		Assert.Equal(["SMS opt-out", "Referral"], [Definitions[Definition(Frame.PrefixId(nameof(CustomPicklistLabel), 1))].Subject, Definitions[Definition(Frame.PrefixId(nameof(CustomPicklistLabel), 2))].Subject]);
		Assert.Equal(["Union member", "Veteran"], [Definitions[Definition(CustomFieldDefinitionPacketNames.Custom_String1)].Subject, Definitions[Definition(CustomFieldDefinitionPacketNames.Custom_String2)].Subject]);

		// The contacts' gender, height, text and picklist values; the gender value is the id of
		// the gender preset it names.
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("Female", Definition(CustomFieldDefinitionPacketNames.Gender)), ("Male", Definition(CustomFieldDefinitionPacketNames.Gender))], Presets.Values.Select(x => (x.Subject, x.CustomFieldDefinition.Id)).Order());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Value != "False").Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).ToList();
		Assert.All(Values, x => Assert.Contains(x.Item2, Definitions.Keys));
		Assert.Equal([("1", "Female"), ("3", "Male")], Values.Where(x => Presets.ContainsKey(x.Value)).Select(x => (x.Item1, Presets[x.Value].Subject)).Order());
		Assert.Equal([("1", "66"), ("3", "72")], Values.Where(x => x.Item2 == Definition(CustomFieldDefinitionPacketNames.Height)).Select(x => (x.Item1, x.Value)).Order());
		Assert.Equal([("1", "yes"), ("3", "no")], Values.Where(x => x.Item2 == Definition(CustomFieldDefinitionPacketNames.Custom_String1)).Select(x => (x.Item1, x.Value)).Order());
		Assert.Equal([("1", Frame.PrefixId(nameof(CustomPicklistItem), 1)), ("3", Frame.PrefixId(nameof(CustomPicklistItem), 2))],
			Values.Where(x => x.Item2 == Definition(Frame.PrefixId(nameof(CustomPicklistLabel), 1))).Select(x => (x.Item1, x.Value)).Order());
	}
}
