using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Omega;

namespace UniversalMigrator.Tests.Extract.Omega;

/// <summary>
/// The Omega tasks (TasksAgent, which TaskEntryAgent of an earlier version repeats): task rows and
/// the priority options that they name, in place of their queries, come into the store as task
/// entries with their priority and stage, and each assignment comes only where its own include is
/// on.
/// </summary>
public sealed class ExtractOmegaTaskTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		private static global::UniversalMigrator.Extract.Omega.Legacy.Tasks Task(long Id, bool IsActive, long PriorityId, DateOnly? Completed) => new()
		{
			Id = Id, IsActive = IsActive, UserId = 4, PriorityId = PriorityId, AssignedBy_UserId = 4, ContactId = 55,
			Subject = $"Task {Id}", Description = "File the motion", Date_Reminder = null, Date_Due_At = new(2024, 5, 1),
			Date_Completed = Completed, Created_At = new(2024, 4, 1), Created_ById = 8,
		};

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (_, _, _) => Rows(new TasksPriorityOptions { Id = 3, Subject = "Urgent", Priority = TaskPriorityOptions.Urgent }) },
			{ (_, _, _) => Rows(Task(1, true, 3, new(2024, 5, 2)), Task(2, false, 99, null)) },
		};
	}

	[Fact]
	public async Task Extract_TheTasks_WithTheAssignmentsWhoseIncludeIsOn()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_TaskEntry = new() { Include = true },
			Include_TaskEntryAssignedToContact = new() { Include = true },
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.TasksAgent>()));

		using var Context = Store.Connect();
		// An urgent task counts as high and, completed, as completed by its creator; an inactive one
		// is obsolete, and a priority that no option names stays normal.
		var Tasks = (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id)
			.Select(x => (Id: x.Id, x.Final.Status, x.Final.Priority, x.Final.Stage, CompletedBy: x.Final.Completed.By.Id)).ToList();
		Assert.Equal(2, Tasks.Count);
		Assert.Equal(("1", PacketStatus.Active, TaskEntryPacketPriority.High, TaskEntryPacketStage.Completed), (Tasks[0].Id, Tasks[0].Status, Tasks[0].Priority, Tasks[0].Stage));
		Assert.Equal(Frame.PrefixId("User", "8"), Tasks[0].CompletedBy);
		Assert.Equal(("2", PacketStatus.Obsolete, TaskEntryPacketPriority.Normal, TaskEntryPacketStage.Unknown), (Tasks[1].Id, Tasks[1].Status, Tasks[1].Priority, Tasks[1].Stage));

		// Only the contact assignments come: the user assignment's include is off.
		var Assigned = (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync())
			.Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Type, x.Final.AssignedTo.Id)).OrderBy(x => x.Item1).ToList();
		Assert.Equal([("1", MigrationDbContextTables.ContactPacket, "55"), ("2", MigrationDbContextTables.ContactPacket, "55")], Assigned);
	}
}
