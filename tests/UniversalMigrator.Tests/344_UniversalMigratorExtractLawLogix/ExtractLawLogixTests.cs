using Autofac;
using Framework;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LawLogix;
using Legacy = UniversalMigrator.Extract.LawLogix.Legacy;

namespace UniversalMigrator.Tests.Extract.LawLogix;

/// <summary>
/// The LawLogix extractor over a SQLite database the test builds with the person table that the
/// client query names; the task query is in a text table that is not in this repository, so its
/// rows (and no matters, which the task agent's cache reads) are handed to the database in place of
/// it.
/// </summary>
public sealed class ExtractLawLogixTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"lawlogix-{Guid.NewGuid():N}.sqlite");

	public ExtractLawLogixTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE prs_Person (ID,ReferenceCode,FirstCaseInitDate,Parent_ID,Salutation,FullName,FirstNamme,LastNamme,MiddleName,MiddleInitial,AuditHistory,StartDate,DateCreated,TimeCreated,CreatedBy,DateUpdated,TimeUpdated,Email,EmailWork,AdditionalEmails,Danger,DangerExplanation,DangerHr,DangerHrExplanation,Aliases,BirthFirstName,BirthMiddleName,BirthSurname,BirthName,MaiidenName,Gender,Height,Weight,Race,NativeLanguage,Religion,Language,Occupation,DateofDeath,DateOfBirth,BirthCity,BirthState,BirthProvince,BirthCountry,A_Number,SSN,DriversLicense,DriversLicenseExpDate,ClosestExpirationDate,ClosestExpirationType,Marital_Status,CityMarried,ProvinceMarried,StateMarried,CountryMarried,DateMarried,PlaceMarried,Divorce_Place,Divorce_State,Divorce_Country,Divorce_Reason,DateDivorced,Nationality,NationalityAdditional,Citizenship,CountryLegalResident,VisaCountry,VisaP2Date,ResidencyDate,ResidencyPlace,ResidencyClass,NaturalizationDate,NaturalizationCity,NaturalizationState,NaturalizationPlace,NaturalizationCertNumber,ImmigrationStatusOther,ImmigrationStatus,ImmigrationStatusCode,LeadSource);
			INSERT INTO prs_Person (ID, ReferenceCode, Parent_ID, FullName, FirstNamme, LastNamme, MiddleName, DateCreated, TimeCreated, CreatedBy, Email, EmailWork, AdditionalEmails, Danger, DangerHr)
				VALUES (12, 'C-12', 0, 'Ana Ruiz', 'Ana', 'Ruiz', '', '2024-03-01', '10:30:00', 3, 'ana@ruiz.test', '#N/A', '', 'Flight risk', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { new Legacy.TaskEntry
				{
					Id = 40, Client_Id = 12, Matter_Id = 0, Created_By_Id = 3, AssignedToUser_Id = 3, EnteredByUser_Id = 3, OtherUser_Id = 0,
					Stage = TaskEntryPacketStage.Open, Subject = "File I-130", Description = "<p>Send <b>forms</b></p>", Priority = 1, Extra_Content = "",
					Expires_At = null, Due_At = new(2024, 4, 1), Completed_At = null, Created_At = new(2024, 3, 1, 9, 0, 0), Updated_At = null,
				} }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Matter>() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_ClientsAndTasks()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactNote = new() { Include = true },
			Include_TaskEntry = new() { Include = true },
			Include_TaskEntryAssignedToUser = new() { Include = true },
		}, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TaskEntryAgent>()));

		using var Context = Store.Connect();
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("12", "C-12", "Ana", "Ruiz", ContactPacketKind.Person), (Contact.Id, Contact.Final.ReferenceCode, Contact.Final.FirstName, Contact.Final.LastName, Contact.Final.Kind));
		// The "#N/A" placeholder and the blank slot make no address; a blank danger field makes no note.
		Assert.Equal([("ana@ruiz.test", AddressPacketLocation.Personal)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Location)));
		Assert.Equal(["Flight risk"], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => x.Final.Description.Text));

		// The task's HTML description is kept as HTML; it is assigned to its user.
		var Task = Assert.Single(await Context.DbSet<TaskEntryPacket>().ToListAsync());
		Assert.Equal(("40", "File I-130"), (Task.Id, Task.Final.Subject));
		Assert.Contains("forms", Task.Final.Description.Html);
		Assert.Equal(["3"], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => x.Final.AssignedTo.Id));
	}
}
