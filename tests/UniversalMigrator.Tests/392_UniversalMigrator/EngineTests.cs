/*
 * Checks that the engine built from TestOptions refuses a run without a licence, that a supplied
 * licence code fails with its reason, how a code's actions combine into agent limits, and that the
 * replay script a run logs reads back into equal options. Each test builds fresh options around
 * the store of its own class instance, and Dispose deletes that store's file. The refusal test and
 * the replay test both look only at what ListLogger collected, because a refused run yields no
 * items.
 */
using System.Security;
using System.Text.Json;
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Projects;
using LicenseEngine = UniversalMigrator.Licensing.LicenseEngine;

namespace UniversalMigrator.Tests.Agents;

/// <summary>
/// Runs of the engine: the repository holds no licence key, so every run is refused.
/// </summary>
public sealed class EngineTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new class instance for each test, so each test gets its own store file.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// New options on every call, so a with-expression in one test never changes another test's
	/// options. The connection only names the store file; nothing creates that file until
	/// TestStore.Connect runs.
	/// </summary>
	private TestOptions Options() => new()
	{
		License_Engine = new LicenseEngine(),
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Concurrent_Agents = new() { Limit = 3 },
	};

	[Fact]
	public async Task Run_WithoutLicence_IsRefused_AndNoAgentRuns()
	{
		var Log = new ListLogger();

		// The token source is never cancelled, so the run ends on its own and ToListAsync collects
		// whatever it yields.
		var Items = await Options().InvokeAsync(Log, new CancellationTokenSource().Token).ToListAsync();

		Assert.Empty(Items);
		// The refusal arrives as a warning log entry rather than an exception, which is why an
		// empty item list still passes.
		Assert.Contains(Log.Entries, x => x.Level == global::Framework.LogLevel.Warning && x.Template == "Your license does not allow usage of this feature.");
		// Not even the project store was created.
		Assert.False(File.Exists(Store.FullPath));
	}

	[Theory]
	[InlineData("eyJhIjoxfQ.c2ln", typeof(SecurityException), "No license keys are configured, so no license code can be verified.")]
	[InlineData("not a code", typeof(FormatException), "The license code is not in a valid format.")]
	public async Task Run_WithLicenceCode_ThrowsTheReason(string Code, Type Error, string Reason)
	{
		// The expected exceptions set the two cases apart. The first code passes the format check
		// and fails with SecurityException. The second fails with FormatException.
		var Run = (Options() with { License_Engine = null!, License_Code = Code }).InvokeAsync(new ListLogger(), new CancellationTokenSource().Token);

		// The exception surfaces only when the stream is enumerated, so ToListAsync sits inside
		// the lambda. ThrowsAnyAsync accepts any subclass, and the exact type is checked next.
		var Thrown = await Assert.ThrowsAnyAsync<Exception>(async () => await Run.ToListAsync());

		Assert.IsType(Error, Thrown);
		Assert.Equal(Reason, Thrown.Message);
	}

	/// <summary>
	/// The engine applies a code's actions in ascending order: Allow and Force let a run go, Deny stops it.
	/// </summary>
	[Theory]
	[InlineData(new LicenseCodeItemAction[0], false)]
	[InlineData(new[] { LicenseCodeItemAction.Allow }, true)]
	[InlineData(new[] { LicenseCodeItemAction.Deny, LicenseCodeItemAction.Allow }, false)]
	[InlineData(new[] { LicenseCodeItemAction.Force, LicenseCodeItemAction.Deny }, true)]
	[InlineData(new[] { LicenseCodeItemAction.Enable }, false)]
	public void LicenceActions_DecideWhetherARunGoes(LicenseCodeItemAction[] Actions, bool Enabled)
	{
		// Every action gets a pattern ending in .TestOptions, so Matches is expected to keep all
		// of them. They are sorted by their enum value and folded into one AgentLimits. Worked
		// cases: no actions leaves the default, which is disabled. Deny with Allow ends disabled.
		// Force with Deny ends enabled. Enable alone ends disabled.
		var Limits = Actions
			.Select(x => new CompiledLicenseCodeEngineAction { Pattern = new Regex(@"\.TestOptions$"), Action = x })
			.Where(x => x.Matches(Options()))
			.OrderBy(x => x.Action)
			.Aggregate(new AgentLimits(), (Limits, Action) => Action.ApplyTo(Limits));

		Assert.Equal(Enabled, Limits.Enabled);
	}

	[Fact]
	public async Task RunScript_LoggedByARun_ReadsBackIntoTheSameOptions()
	{
		var Options = this.Options();
		var Log = new ListLogger();

		// This run has no licence and is refused, yet the test still expects the replay options in
		// the log.
		await Options.InvokeAsync(Log, new CancellationTokenSource().Token).ToListAsync();

		// Values[2] is the third template argument, which the test reads as the JSON of a
		// RunScript action.
		var Logged = Log.Entries.Single(x => x.Template.Contains("The following options can be used to replay these actions")).Values[2];
		var Serializer = StaticJsonSerializer<MigrationEngineJsonSerializer>.Instance;
		// The logged JSON goes inside a one-action project document, so it is parsed the way a
		// project file would be. With $$, the doubled braces interpolate and single braces stay
		// literal JSON.
		var Script = Serializer.Deserialize<ProjectJson>($$"""{"Actions":[{"RunScript":{{Logged}}}]}""")!.Actions!.Value.Single().RunScript;

		// The logged type name is resolved against the types the scriptable source exposes for
		// TestOptions. Single fails if the name is absent or matches more than once.
		var Type = new ScriptableEngineSource<TestOptions>().GetTypes().Single(x => x.FullName == Script.Type);
		var ReadBack = (TestOptions)Serializer.Deserialize(Script.Json!.Value.GetRawText(), Type)!;

		// The licence engine is never written out.
		Assert.Null(ReadBack.License_Engine);
		// Record equality compares member by member, so every option except the licence engine
		// must survive the round trip.
		Assert.Equal(Options with { License_Engine = null! }, ReadBack);
	}
}
