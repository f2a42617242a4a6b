using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using JalravelAgents = UniversalMigrator.Extract.Jalravel.Agents;
using Module = UniversalMigrator.Extract.Jalravel;
using Matter = UniversalMigrator.Extract.Jalravel.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Jalravel;

/// <summary>
/// The Jalravel extractor. Its readers' query texts and column names are not in this repository, so
/// the users, clients, links and matters are put in place of its queries.
/// </summary>
public sealed class ExtractJalravelTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers every reader of the library with the test's rows (none where the test gives none), in
	/// place of the readers' queries.
	/// </summary>
	private sealed class Database(params PolymorphicDatabaseInvoker[] Rows) : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			Sources.AddRange(Rows);
			Sources.AddRange([Rows<Court>(), Rows<Contact>(), Rows<ContactContext>(), Rows<Module.Legacy.Client>(), Rows<ContactCategory>(), Rows<CustomAttributeValue>(),
				Rows<DocumentLibrary>(), Rows<Entity>(), Rows<Party>(), Rows<EntityContext>(), Rows<EntityPhoneAddress>(), Rows<EntityPostalAddress>(), Rows<ManyToMany>(),
				Rows<Matter>(), Rows<PracticeArea>(), Rows<User>(), Rows<UserGroup>(), Rows<UserGroupAssignment>(), Rows<UserRole>(), Rows<UserRoleAssignment>(),
				Rows<DocumentFile>(), Rows<DocumentFileContainingDocumentFile>(), Rows<DocumentFileStorage>(), Rows<DocumentFileVersion>(), Rows<DocumentFolder>(),
				Rows<DocumentFolderContainingDocumentFile>(), Rows<DocumentFolderContainingDocumentFolder>(), Rows<IdContainingDocumentFolder>()]);
			return Sources;
		}
	}

	private static PolymorphicDatabaseInvoker Rows<T>(params T[] Items)
		=> new FuncPolymorphicDatabaseInvoker<T> { Delegate = (_, _, _) => Items.ToAsyncEnumerable() };

	private static ManyToMany Link(long LinkId, long ChildId, string Model, string Attribute = "CLIENT")
		=> new() { Parent = new() { LinkId = LinkId, AttributeId = Attribute, AttributeName = Attribute }, Child = new() { Id = ChildId, SqlClassModel = Model } };

	[Fact]
	public async Task Extract_EveryKind_ThroughTheEngine()
	{
		// A model extending the matter base, read from the models file under the root path.
		var Root = Directory.CreateTempSubdirectory("jalravel-").FullName;
		File.WriteAllText(Path.Combine(Root, "Models.xml"), """
			<ddmodels>
			  <ddmodel id="matterbase" name="matterbase" />
			  <ddmodel id="probate" name="Probate" extends="matterbase">
			    <sqlname value="tblProbate" />
			    <attribute><name value="Executor" /><sqlname value="executor" /></attribute>
			    <attributegroup><name value="Estate" /><description value="Estate details" /><attribute value="Executor" /></attributegroup>
			  </ddmodel>
			</ddmodels>
			""");
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_CustomFieldDefinition_RootPath = new() { Enabled = true, Value = Root },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Root },
		});
		var Database = new Database(
			Rows(new User
			{
				Id = 7, UserName = "abell", DisplayName = "Ann Bell", Initials = "AB", IsActive = true, FirstName = "Ann", MiddleName = "",
				LastName = "Bell", FullName = "Ann Bell", Title = "", EmailAddress = "ann@example.com", PhoneNumber = "",
			}, new User
			{
				Id = 8, UserName = "bstone", DisplayName = "Bob Stone", Initials = "BS", IsActive = false, FirstName = "Bob", MiddleName = "",
				LastName = "Stone", FullName = "Bob Stone", Title = "", EmailAddress = "", PhoneNumber = "",
			}),
			Rows(new UserGroup { Id = 1, Subject = "Partners" }, new UserGroup { Id = 2, Subject = "Staff" }),
			Rows(new UserGroupAssignment { UserId = 7, GroupId = 1 }, new UserGroupAssignment { UserId = 8, GroupId = 2 }),
			Rows(new UserRole { Id = 1, Subject = "Fee earner", Description = "Bills time" }, new UserRole { Id = 2, Subject = "Secretary", Description = "" }),
			Rows(new UserRoleAssignment { UserId = 7, RoleId = 1 }, new UserRoleAssignment { UserId = 8, RoleId = 2 }),
			Rows(new PracticeArea { Category = "Probate", Instance = "" }, new PracticeArea { Category = "Property", Instance = "" }),
			Rows(new ContactCategory { Id = 1, Subject = "Client", RepalcementPrefix = "CL" }, new ContactCategory { Id = 2, Subject = "Expert", RepalcementPrefix = "EX" }),
			Rows(new DocumentLibrary { Id = 1, Name = "Precedents" }, new DocumentLibrary { Id = 2, Name = "Know-how" }),
			Rows(new Module.Legacy.Client
			{
				Id = 3, Reference = "C-3", ClientName = "Smith", DisplayName = "Smith", EntityGroupId = 40, IntroducerUserId = 7, BillingEntityGroupId = null,
				Referral = "", IsActive = true, IsDeleted = false, Created_At = null, Updated_At = null,
			}),
			// Custom attribute values of matter 5, the third without name or role (NULL columns): the
			// search caches load them all, but none is stored, as the agent stops at the matter column.
			Rows(new CustomAttributeValue { ObjectId = 5, Name = "Executor", Role = "Probate", Value = "Jane Smith" }, new CustomAttributeValue { ObjectId = 5, Name = "Estate", Role = "Probate", Value = "120000" },
				new CustomAttributeValue { ObjectId = 5, Name = null, Role = null, Value = "unnamed" }),
			// The client's group links two entities and a party; the lower entity id is its contact.
			// Entity 92's party group holds party 81, whose members are entities 90 and 91.
			Rows(Link(40, 91, "ENTITY"), Link(40, 90, "ENTITY"), Link(40, 80, "PARTY"), Link(50, 81, "PARTY", "ENTITY_PARTIES"), Link(60, 90, "ENTITY", "PARTY"), Link(60, 91, "ENTITY", "PARTY")),
			Rows(new Entity
			{
				Id = 92, LinkId = null, PhoneAddressGroupId = null, PostalAddressGroupId = null, PartyGroupId = 50, Kind = EntityKind.Group, Name = "Smiths", DisplayName = "Smiths",
				ActualName = "Smiths", OrgName = null, TradingName = null, BusinessNumber = null, OrgNumber = null, OrgType = null, Title = null, FirstName = null, MiddleName = null,
				LastName = null, FullName = null, Birth_Date = null, Birth_Place = null, Death_IsDeceased = false, Death_Date = null, Death_Place = null, Prefix = null,
				Email1 = null, Email2 = null, Website = null, Notes = null, Created_At = null, Updated_At = null,
			}),
			Rows(new Party { Id = 81, LinkId = null, EntityLinkId = 60, EntityParticipantRoleLinkId = null }),
			// Folder 12 inside folder 11; each is filed under its own matter.
			Rows(new DocumentFolder { Id = 11, Name = "Estate" }, new DocumentFolder { Id = 12, Name = "Drafts" }),
			Rows(new IdContainingDocumentFolder { ParentId = 5, FolderId = 11 }, new IdContainingDocumentFolder { ParentId = 6, FolderId = 12 }),
			Rows(new DocumentFolderContainingDocumentFolder { ParentFolderId = 11, ChildFolderId = 12 }),
			Rows(new Matter
			{
				Id = 5, ClientId = 3, CourtId = null, ReferenceCode = "M-5", Subject = "M-5 - Smith estate", Category = "Probate", Instance = "",
				IsActive = true, IsDeleted = false, Date = new DateTime(2022, 3, 4), Storage = "", Created_At = null, Updated_At = null,
			}, new Matter
			{
				// The mistake: a subject without its reference code in front, which stays as it is.
				Id = 6, ClientId = 3, CourtId = null, ReferenceCode = "M-6", Subject = "Smith lease", Category = "Property", Instance = "",
				IsActive = false, IsDeleted = false, Date = new DateTime(2023, 5, 6), Storage = "", Created_At = null, Updated_At = null,
			})) { Connection = Options.Target_Database };

		try
		{
			// The column that names a model table's matter is found by a SQL class name
			// (SqlClassValueNames.Matter) whose text is not in the repository, so the custom field
			// value agent finds none in the model's table and stops there.
			await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is InvalidOperationException && $"{x.StackTrace}".Contains("MatterCustomFieldValueAgent.ConvertItemAsync"), Database);
		}
		finally
		{
			Directory.Delete(Root, true);
		}

		using var Context = Store.Connect();
		string UserId(long Id) => Module.AgentExtensions.GetUserId(Id);
		Assert.Equal([(UserId(7), "Ann Bell", PacketStatus.Active), (UserId(8), "Bob Stone", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Status)));
		// Groups and roles are both user categories, each with its members.
		Assert.Equal(["Fee earner", "Partners", "Secretary", "Staff"], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([(Module.AgentExtensions.GetUserGroupId(1), UserId(7)), (Module.AgentExtensions.GetUserGroupId(2), UserId(8)), (Module.AgentExtensions.GetUserRoleId(1), UserId(7)), (Module.AgentExtensions.GetUserRoleId(2), UserId(8))],
			(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("CL", "Client"), ("EX", "Expert")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Subject)).Order());
		Assert.Equal(["Probate", "Property"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		// The reference code and its separator leave the subject; a document library is a matter of
		// the firm itself.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).ToDictionary(x => x.Id);
		Assert.Equal(("Smith estate", Module.AgentExtensions.GetEntityId(90), "Probate", PacketStatus.Open), (Matters[Module.AgentExtensions.GetMatterId(5)].Final.Subject, Matters[Module.AgentExtensions.GetMatterId(5)].Final.ClientContact.Id, Matters[Module.AgentExtensions.GetMatterId(5)].Final.PracticeArea.Id, Matters[Module.AgentExtensions.GetMatterId(5)].Final.Status));
		Assert.Equal(("Smith lease", PacketStatus.Closed), (Matters[Module.AgentExtensions.GetMatterId(6)].Final.Subject, Matters[Module.AgentExtensions.GetMatterId(6)].Final.Status));
		Assert.Equal(["Know-how", "Precedents"], Matters.Where(x => x.Key.StartsWith(Module.AgentExtensions.GetDocumentLibraryId(1)[..^1])).Select(x => x.Value.Final.Subject).Order());
		// Each member of a party without roles is a group member; a folder's parent is its nearest filed matter.
		Assert.Equal([Module.AgentExtensions.GetEntityId(90), Module.AgentExtensions.GetEntityId(91)],
			(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Where(x => x.Final.Parent.Id == Module.AgentExtensions.GetEntityId(92)).Select(x => x.Final.Child.Id).Order());
		Assert.Equal([(Module.AgentExtensions.GetDocumentFolderId(11), Module.AgentExtensions.GetMatterId(5)), (Module.AgentExtensions.GetDocumentFolderId(12), Module.AgentExtensions.GetMatterId(6))],
			(await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Where(x => x.Id.Contains("DocumentFolder")).Select(x => (x.Id, x.Final.Parent.Id)).Order());
		var Category = Assert.Single(await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync());
		Assert.Equal((Module.AgentExtensions.GetCustomFieldGroupId(MigrationDbContextTables.MatterPacket, "TBLPROBATE", "Estate"), "Estate", "Estate details"),
			(Category.Id, Category.Final.Subject, Category.Final.Description));
		var Field = Assert.Single(await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((Category.Id, Module.AgentExtensions.GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, "TBLPROBATE", "Executor")),
			(Field.Final.CustomFieldCategory.Id, Field.Final.Participant.Id));
	}
}
