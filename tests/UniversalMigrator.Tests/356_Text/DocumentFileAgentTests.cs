/*
 * Writes a calendar file with three events into a temporary root and builds an Autofac container
 * with the test options, localizer, logger, time stamps and store contexts. It then runs two
 * engine phases in order: a locked phase that invokes the project create agent, then a create
 * phase that invokes the document file agent. Each phase gets its own invoker, and draining that
 * invoker's async stream is what runs its agents. Finally it reads the store back to check the
 * user, the entries, the entries' source text and the participant links.
 */
using Autofac;
using Autofac.Features.ResolveAnything;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ICal.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests.Extract.ICal;

/// <summary>
/// The calendar file agent run as the engine runs it once a licence lets a run go.
/// </summary>
public sealed class DocumentFileAgentTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test and disposes it afterwards, so each test has its
	/// own store and its own temporary directory.
	/// </summary>
	private readonly TestStore Store = new();
	private readonly DirectoryInfo Root = Directory.CreateTempSubdirectory("ical-");

	public void Dispose()
	{
		Store.Dispose();
		// The recursive delete also removes the calendar file written inside the directory.
		Root.Delete(true);
	}

	[Fact]
	public async Task IcsFile_GivesOneUser_AndOneEntryWithItsLinkPerUid()
	{
		var FullPath = Path.Combine(Root.FullName, "a.ics");
		// Line endings are set to CRLF, the line break iCalendar uses, so the file's content does
		// not depend on how this source was checked out; the raw literal's indentation is removed
		// up to the column of its closing quotes.
		File.WriteAllText(FullPath, """
			BEGIN:VCALENDAR
			VERSION:2.0
			PRODID:-//Test//EN
			BEGIN:VEVENT
			UID:e1
			DTSTAMP:20240101T000000Z
			DTSTART:20240115T120000Z
			DTEND:20240115T130000Z
			SUMMARY:Hearing
			LOCATION:Court 3
			END:VEVENT
			BEGIN:VEVENT
			UID:e1
			DTSTAMP:20240101T000000Z
			DTSTART:20240116T120000Z
			SUMMARY:Repeat
			END:VEVENT
			BEGIN:VEVENT
			UID:e2
			DTSTAMP:20240101T000000Z
			DTSTART:20240117T090000Z
			SUMMARY:Call
			END:VEVENT
			END:VCALENDAR
			""".ReplaceLineEndings("\r\n"));

		// Project_Create is included so that the first phase has a project to create; the same
		// object is also registered below as an engine option.
		var Options = new TestOptions { Project_Database = Store.Connection, Project_Create = new() { Include = true } };
		var Localizer = new TestLocalizer();
		var Log = new ListLogger();
		var Builder = new ContainerBuilder();
		// The instance is registered as each type AllBaseTypes yields for it, so a component
		// asking for any of those types gets this same object.
		Builder.RegisterInstance(Options).As(Options.GetType().AllBaseTypes().ToArray());
		Builder.RegisterInstance(Localizer).As(Localizer.GetType().AllBaseTypes().ToArray());
		// ExternallyOwned keeps the container from disposing the logger when the container is
		// disposed.
		Builder.RegisterInstance<global::Framework.ILogger>(Log).ExternallyOwned();
		// There are three lifetimes here: one migration stamp for the whole run, a new phase stamp
		// per lifetime scope and a new agent stamp on every resolve.
		Builder.RegisterInstance(new MigrationStartedTimeStamp());
		Builder.Register(x => new PhaseStartedTimeStamp()).InstancePerLifetimeScope();
		Builder.Register(x => new AgentStartedTimeStamp()).InstancePerDependency();
		// Every resolve opens a new context on the test store; because it is ExternallyOwned,
		// whoever resolves a context disposes it.
		Builder.Register<MigrationDbContext>(x => Store.Connect()).InstancePerDependency().ExternallyOwned();
		// The time zone option makes the agent convert event times to New York time, which the
		// start-time assertion below checks.
		foreach (var Option in new IEngineOption[]
		{
			Options.Project_Create,
			new Include_DocumentContent_RootPath { Enabled = true, Value = Root.FullName },
			new Include_User { Include = true },
			new Include_CalendarEntry { Include = true },
			new Include_CalendarEntryParticipatingUser { Include = true },
			new Target_TimeZone { Enabled = true, Value = "America/New_York" },
		})
			Builder.RegisterInstance(Option).As(Option.GetType().AllBaseTypes().ToArray());
		// Concrete types that are not registered, such as the two agents, are built on demand, one
		// instance per lifetime scope.
		Builder.RegisterSource(new AnyConcreteTypeNotAlreadyRegisteredSource().WithRegistrationsAs(x => x.InstancePerLifetimeScope()));
		using var Container = Builder.Build();

		// The project create phase must come first, because the document file agent writes into
		// the project that phase creates.
		foreach (var Phase in new[]
		{
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()),
		})
		{
			var Invoker = new MigrationEnginePhaseInvoker
			{
				Phase = Phase,
				Factories = [.. Phase.GetActions()],
				Container = Container,
				Localizer = Localizer,
				Logger = Log,
				Options = Options,
				Parameters = [],
			};
			// The invoker yields its work lazily, so this empty loop is what drives the phase to
			// completion; the yielded items are ignored.
			await foreach (var Item in Invoker.InvokeAsync(CancellationToken.None)) { }
		}

		using var Context = Store.Connect();
		var User = Assert.Single(await Context.DbSet<UserPacket>().ToListAsync());
		// The one user takes the calendar file's full path as its name.
		Assert.Equal(FullPath, User.Final.FullName);
		// The repeated Uid keeps only its first event.
		var Entries = await Context.DbSet<CalendarEntryPacket>().OrderBy(x => x.Final.Subject).ToListAsync();
		// The second event with Uid e1 ("Repeat") is dropped, which leaves two entries; ordering
		// by subject puts "Call" before "Hearing".
		Assert.Equal(["Call", "Hearing"], Entries.Select(x => x.Final.Subject));
		var Hearing = Entries[1].Final;
		Assert.Equal("Court 3", Hearing.Location);
		// The start 12:00 UTC becomes 07:00 at an offset of minus five hours, New York's offset in
		// January.
		Assert.Equal(new DateTimeOffset(2024, 1, 15, 7, 0, 0, TimeSpan.FromHours(-5)), Hearing.Date.From);
		Assert.Contains("SUMMARY:Hearing", Entries[1].Source.Content);
		var Links = await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync();
		// Comparing the sorted id lists shows that each entry has exactly one link and that no
		// link points elsewhere.
		Assert.Equal(Entries.Select(x => x.Id).Order(), Links.Select(x => x.Final.CalendarEntry.Id).Order());
		Assert.All(Links, x => Assert.Equal(User.Id, x.Final.Participant.Id));
	}
}
