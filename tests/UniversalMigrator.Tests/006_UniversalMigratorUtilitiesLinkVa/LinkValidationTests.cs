using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.LinkValidation.Agents;
using LinkOptions = UniversalMigrator.Utilities.LinkValidation.MigrationEngineOptions;
using LinkLocalizer = UniversalMigrator.Utilities.LinkValidation.Localizer;

namespace UniversalMigrator.Tests.Utilities.LinkValidation;

/// <summary>
/// The link validation: every reference column of the store counted as valid, broken or of an
/// unknown table, as the engine joins its agent.
/// </summary>
public sealed class LinkValidationTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<TPacket> Frame<TPacket>(TPacket Packet) where TPacket : Packet, new() => new Frame<TPacket> { Original = Packet }.Create();

	private static SecurityPacket Security(string Id, string Type, string ParticipantId) => new() { Id = Id, Participant = new() { Type = Type, Id = ParticipantId } };

	[Fact]
	public async Task Metrics_CountValidBrokenAndUnknownLinks_PerColumnAndTargetTable()
	{
		var Options = new LinkOptions { Project_Database = Store.Connection, Project_Create = new() { Include = true } };
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LinkLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()));

		using (var Context = Store.Connect())
		{
			Context.AddRange(Frame(new ContactPacket { Id = "c1" }), Frame(new ContactPacket { Id = "c2" }));
			// One matter points at a stored contact; two point at the same missing one.
			Context.AddRange(
				Frame(new MatterPacket { Id = "m1", ClientContact = new() { Id = "c1" } }),
				Frame(new MatterPacket { Id = "m2", ClientContact = new() { Id = "c9" } }),
				Frame(new MatterPacket { Id = "m3", ClientContact = new() { Id = "c9" } }));
			Context.AddRange(
				Frame(Security("s1", MigrationDbContextTables.ContactPacket, "c2")),
				Frame(Security("s2", MigrationDbContextTables.ContactPacket, "c7")),
				Frame(Security("s3", "Nowhere", "x1")));
			await Context.SaveChangesAsync();
		}

		var Results = await EngineRun.RunAsync(Options, new LinkLocalizer(), Store, Log,
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<MetricAgent>()));

		var Metrics = Assert.Single(Results.OfType<MetricResult>()).Metrics;

		// The matter's one reference to a contact: its client.
		var Client = Assert.Single(Metrics, x => x.Source_Table == MigrationDbContextTables.MatterPacket && x.To_Table == MigrationDbContextTables.ContactPacket);
		Assert.Equal("Final_ClientContact_Id", Client.From_Column_Id);
		Assert.False(Client.To_Table_IsUnknown);
		Assert.Equal((3L, 0L, 1L, 2L, 0L), (Client.Link_Count, Client.Link_IsEmpty, Client.Link_IsValid, Client.Link_IsBroken, Client.Link_IsUnknown));
		Assert.Equal((1L, 1L), (Client.Link_ValidIds, Client.Link_BrokenIds));

		// A polymorphic column gives one row per stored type; a type naming no table is unknown.
		var Participant = Metrics.Where(x => x.Source_Table == MigrationDbContextTables.SecurityPacket && x.To_Table != "").ToDictionary(x => x.To_Table);
		Assert.Equal(2, Participant.Count);
		var Contact = Participant[MigrationDbContextTables.ContactPacket];
		Assert.Equal((false, 2L, 1L, 1L, 0L), (Contact.To_Table_IsUnknown, Contact.Link_Count, Contact.Link_IsValid, Contact.Link_IsBroken, Contact.Link_IsUnknown));
		var Nowhere = Participant["Nowhere"];
		Assert.Equal((true, 1L, 0L, 0L, 1L, 1L), (Nowhere.To_Table_IsUnknown, Nowhere.Link_Count, Nowhere.Link_IsValid, Nowhere.Link_IsBroken, Nowhere.Link_IsUnknown, Nowhere.Link_UnknownIds));
	}
}
