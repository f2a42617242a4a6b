using Framework;
using Framework.Products;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.Tests.Agents;
using UpdateFramework.Data;

namespace UniversalMigrator.Tests.EntryPoint;

/// <summary>
/// The shared launcher of the editions, on the paths that need no WPF: the choice of the start, the
/// console mode, an edition's update package and its product's telemetry.
/// </summary>
public sealed class LauncherTests : IDisposable
{
	private readonly string ProjectFile = Path.Combine(Path.GetTempPath(), $"project-{Guid.NewGuid():N}.json");

	public void Dispose() => File.Delete(ProjectFile);

	private static UniversalMigrator.EntryPoint.Program Launcher(ProductDefinition Product, params string[] Args) => new()
	{
		Args = [.. Args],
		KeyConfig = new(),
		Package = PackageConfigs.FromId("UniversalMigrator.Preview"),
		Product = Product,
		UiConfig = UniversalMigrator.EntryPoint.Common.Shared.UiConfig(),
		ConsoleConfig = UniversalMigrator.EntryPoint.Common.Shared.WpfConsoleConfig(x => x.EngineIsScriptable<TestOptions>()),
	};

	[Theory]
	[InlineData(ProgramEntryPoint.Ui)]
	[InlineData(ProgramEntryPoint.Ui, "--ParentProcessId=42")]
	[InlineData(ProgramEntryPoint.Ui, "--EntryPoint=ui")]
	[InlineData(ProgramEntryPoint.Console, "--EntryPoint=Console")]
	[InlineData(ProgramEntryPoint.Console, "--EntryPoint=Screen")]
	public void EntryPoint_IsChosenFromTheCommandLine(ProgramEntryPoint Expected, params string[] Args)
	{
		Assert.Equal(Expected, UniversalMigrator.EntryPoint.Program.GetEntryPoint(Args));
	}

	/// <summary>
	/// The console's pipeline as the launcher builds it, logging to a list: it reads the project file
	/// named on the command line and runs its script through the engine, whose licence check refuses
	/// (the repository holds no key).
	/// </summary>
	[Theory]
	[InlineData("UniversalMigrator.Tests.Agents.TestOptions", 0)]
	[InlineData("UniversalMigrator.Tests.Agents.Unknown", 1)]
	public async Task Console_RunsTheProjectFileThroughTheEngine_UpToTheRefusingLicenceCheck(string Script, int ExitCode)
	{
		File.WriteAllText(ProjectFile, """{"Actions":[{"ShowMessage":{"Message":"Copying"}},{"RunScript":{"Type":"SCRIPT","Json":{}}}]}""".Replace("SCRIPT", Script));
		var Log = new ListLogger();
		var Logs = new LogProvider(LogFactories: [new ListLogFactory(Log)]);

		var Pipeline = Launcher(ProductDefinitions.NoTelemetry, "--EntryPoint=Console", $"--Project={ProjectFile}").CreatePipeline(ProgramEntryPoint.Console, Logs, null).Build(Logs);

		Assert.Equal(ExitCode, await UniversalMigrator.EntryPoint.Program.RunConsoleAsync(Pipeline));
		Assert.Contains(Log.Entries, x => x.Template == "{Message}" && Equals(x.Values.Single(), "Copying"));
		Assert.Equal(ExitCode == 0, Log.Entries.Any(x => x.Level == LogLevel.Warning && x.Template == "Your license does not allow usage of this feature."));
	}

	[Fact]
	public void FromId_DescribesTheRunningRelease_AndNamesNoHost()
	{
		var Package = PackageConfigs.FromId("UniversalMigrator.Preview");

		Assert.Equal("UniversalMigrator.Preview", Package.Id);
		Assert.Equal(ProductDefinition.Default.Version, Package.Release.Version);
		Assert.Equal([System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.Convert()], Package.Architectures);
		Assert.Equal(Path.Combine(AppContext.BaseDirectory, ConfigurationJsons.DefaultFileName), new Uri(Package.ConfigSources.Single().Uri).LocalPath);
		Assert.Equal(Environment.ProcessPath, new Uri(Package.ContentMirrors.Single().Uri).LocalPath);
	}

	/// <summary>
	/// An edition keeps every field of its shared definition but the long name; only a definition
	/// with a connection string gets telemetry, so NoTelemetry gets none.
	/// </summary>
	[Fact]
	public void ProductDefinitions_TelemetryOnlyWithAConnectionString()
	{
		var Edition = ProductDefinitions.NoTelemetry with { LongName = $"{ProductDefinitions.NoTelemetry.LongName} Telemetry-Free Edition" };
		var WithTelemetry = ProductDefinitions.Default with { TelemetryConnectionString = "InstrumentationKey=00000000-0000-0000-0000-000000000000;" };

		Assert.Equal(ProductDefinitions.Default with { TelemetryConnectionString = "" }, ProductDefinitions.NoTelemetry);
		Assert.Null(Launcher(Edition).CreateTelemetry());
		Assert.NotNull(Launcher(WithTelemetry).CreateTelemetry());
	}

	private sealed class ListLogFactory(ListLogger Log) : LogFactory
	{
		public override ILogger Create(LogFactoryArgs Args) => Log;
	}
}
