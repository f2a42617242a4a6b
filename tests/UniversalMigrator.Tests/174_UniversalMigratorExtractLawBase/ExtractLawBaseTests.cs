using System.Collections.Immutable;
using System.Net.Mail;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LawBase;

namespace UniversalMigrator.Tests.Extract.LawBase;

/// <summary>
/// The LawBase extractor. The matters, their profile page and the notes are read by the module's
/// own queries from a SQLite database the test builds; the user and practice-area queries sit in a
/// text table that is not in this repository, so their rows are put in place of those queries.
/// </summary>
public sealed class ExtractLawBaseTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"lawbase-{Guid.NewGuid():N}.sqlite");

	public ExtractLawBaseTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Page0_Matter (ID, PracticeArea_ID, CURRENT_STATUS, OPENING_DATE, CLOSING_DATE, clientname, MATTER_NAME, CLIENT_NUMBER, MATTER_NUMBER, RESP_ATTORNEY, PARALEGAL, Deleted_At);
			INSERT INTO Page0_Matter VALUES
				(5, 1, 'Open', '2024-01-02', NULL, 'Bo Ray', 'Ray v. Roe', 'C-9', 'M-5', 'XX', '', NULL),
				(6, 1, 'Open', '2024-01-03', NULL, 'Bo Ray', 'Gone', 'C-9', 'M-6', 'AL', '', '2024-02-01');
			CREATE TABLE Page1_MatterData (ID, Matter_ID, OriginatingAtty1, OriginatingAtty2, BillingAtty1, CivilAction, Deleted_At);
			INSERT INTO Page1_MatterData VALUES (50, 5, 'AL', '', 'AL', '24-CV-7', NULL);
			CREATE TABLE Notes_MatterNote (ID, Matter_ID, Author, Type, Memo, Attachment, Due, Complete, Deleted_At);
			INSERT INTO Notes_MatterNote VALUES (70, 5, 'alee', 'Note', '{\rtf1\ansi Called the {\b court}.}', '', '2024-03-01', 0, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The module's database, with the users, their initials and the practice areas put in place of
	/// their queries; every other record runs its own query.
	/// </summary>
	private sealed class Database : LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new UserProfile_User { Id = 3, Login = "ALee", FullName = "Ann Lee", IsActive = true, EmailAddresses = [new MailAddress("ann@lee.test")] }) },
				{ (_, _, _) => Rows(new UserName { Initials = "AL", Login = "alee" }) },
				{ (_, _, _) => Rows(new CaseFileToPracticeArea_PracticeArea { Id = 5, Name = "Family" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
		Include_MatterCustomFieldDefinition = new() { Include = true },
		Include_MatterCustomFieldValue = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersMattersProfilesAndNotes()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserProfile_UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CaseFileToPracticeArea_PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.Page0_MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.Page1_MatterOriginatingUserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.Page1_CustomFieldDefinitionsAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.Page1_CustomFieldValuesAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.Notes_MatterNoteAgent>()));

		var UserId = Frame.PrefixId("user-profile", 3);
		var MatterId = Frame.PrefixId("matter", 5);
		using var Context = Store.Connect();
		Assert.Equal([(UserId, "Ann", "Lee", "ann@lee.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email)));
		Assert.Equal(["Family"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Final.Subject));
		// The deleted matter is not read; the other takes the practice area of its case file.
		Assert.Equal([(MatterId, "M-5", "Family")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.PracticeArea.Id)));
		// The billing attorney's initials on the profile page win over the responsible attorney's
		// (which name nobody), and lead through the login to the user; the originating attorney is
		// that user too.
		Assert.Equal([(MatterId, UserId, CustomFieldDefinitionPacketNames.OriginatingAttorney), (MatterId, UserId, CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		var Definition = Assert.Single(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync());
		Assert.Equal([(Definition.Id, "24-CV-7", MatterId)], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value, x.Final.Parent.Id)));
		// The note's rich text becomes plain text, and its author's login the user who made it.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Called the court.", MatterId, UserId), (Note.Final.Description.Text.Trim(), Note.Final.Parent.Id, Note.Final.Created.By.Id));
	}
}
