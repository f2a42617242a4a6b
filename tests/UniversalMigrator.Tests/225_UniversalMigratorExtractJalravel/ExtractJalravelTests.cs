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

	private sealed class Database(params PolymorphicDatabaseInvoker[] Rows) : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			Sources.AddRange(Rows);
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private static PolymorphicDatabaseInvoker Rows<T>(params T[] Items)
		=> new FuncPolymorphicDatabaseInvoker<T> { Delegate = (_, _, _) => Items.ToAsyncEnumerable() };

	private static ManyToMany Link(long LinkId, long ChildId, string Model)
		=> new() { Parent = new() { LinkId = LinkId, AttributeId = "CLIENT", AttributeName = "Client" }, Child = new() { Id = ChildId, SqlClassModel = Model } };

	[Fact]
	public async Task Extract_UsersAndMattersWithTheirClientsEntity()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_User = new() { Include = true },
			Include_Matter = new() { Include = true },
		};
		var Database = new Database(
			Rows(new User
			{
				Id = 7, UserName = "abell", DisplayName = "Ann Bell", Initials = "AB", IsActive = true, FirstName = "Ann", MiddleName = "",
				LastName = "Bell", FullName = "Ann Bell", Title = "", EmailAddress = "ann@example.com", PhoneNumber = "",
			}),
			Rows(new Module.Legacy.Client
			{
				Id = 3, Reference = "C-3", ClientName = "Smith", DisplayName = "Smith", EntityGroupId = 40, IntroducerUserId = 7, BillingEntityGroupId = null,
				Referral = "", IsActive = true, IsDeleted = false, Created_At = null, Updated_At = null,
			}),
			// The client's group links two entities and a party; the lower entity id is its contact.
			Rows(Link(40, 91, "ENTITY"), Link(40, 90, "ENTITY"), Link(40, 80, "PARTY")),
			Rows(new Matter
			{
				Id = 5, ClientId = 3, CourtId = null, ReferenceCode = "M-5", Subject = "M-5 - Smith estate", Category = "Probate", Instance = "",
				IsActive = true, IsDeleted = false, Date = new DateTime(2022, 3, 4), Storage = "", Created_At = null, Updated_At = null,
			})) { Connection = Options.Target_Database };

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(Database).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<JalravelAgents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<JalravelAgents.MatterAgent>()));

		using var Context = Store.Connect();
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Equal((Module.AgentExtensions.GetUserId(7), "Ann Bell", PacketStatus.Active), (User.Id, User.Final.FullName, User.Final.Status));
		// The reference code and its separator leave the subject.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal((Module.AgentExtensions.GetMatterId(5), "Smith estate", Module.AgentExtensions.GetEntityId(90), "Probate"),
			(Matter.Id, Matter.Final.Subject, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));
	}

	[Fact]
	public async Task MatterModels_GiveCustomFieldCategoriesWithTheirFields()
	{
		// A model extending the matter base, read from the models file under the root path.
		var Root = Directory.CreateTempSubdirectory("jalravel-").FullName;
		try
		{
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
			var Options = new Module.MigrationEngineOptions
			{
				Project_Database = Store.Connection,
				Project_Create = new() { Include = true },
				Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
				Include_CustomFieldDefinition_RootPath = new() { Enabled = true, Value = Root },
				Include_MatterCustomFieldCategory = new() { Include = true },
				Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition = new() { Include = true },
			};
			await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
				Builder => Builder.RegisterInstance(new Database() { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
				IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
				IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<JalravelAgents.MatterCustomFieldDefinitionAgent>()));

			using var Context = Store.Connect();
			var Category = Assert.Single(await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync());
			Assert.Equal((Module.AgentExtensions.GetCustomFieldGroupId(MigrationDbContextTables.MatterPacket, "TBLPROBATE", "Estate"), "Estate", "Estate details"),
				(Category.Id, Category.Final.Subject, Category.Final.Description));
			var Field = Assert.Single(await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync());
			Assert.Equal((Category.Id, Module.AgentExtensions.GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, "TBLPROBATE", "Executor")),
				(Field.Final.CustomFieldCategory.Id, Field.Final.Participant.Id));
		}
		finally
		{
			Directory.Delete(Root, true);
		}
	}
}
