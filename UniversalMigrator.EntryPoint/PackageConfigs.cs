using System.IO;
using UpdateFramework.Data;
using SystemRuntimeInformation = System.Runtime.InteropServices.RuntimeInformation;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// The update package an edition is, known by its id.
/// </summary>
public static class PackageConfigs
{
	/// <summary>
	/// The running release (the product's version, the process's architecture). Its updates are
	/// looked up in the update configuration beside the program (updateconfig.json, the file that
	/// --updateconfig-write writes), and its content is the program file itself, so that a
	/// configuration written from a published copy points at that copy. No host is named: a
	/// configuration placed beside the program can name further sources.
	/// </summary>
	public static PackageJson FromId(string Id) => new()
	{
		Id = Id,
		Release = new() { Version = ProductDefinitions.Default.Version },
		Architectures = [SystemRuntimeInformation.ProcessArchitecture.Convert()],
		ConfigSources = [new() { Uri = new Uri(Path.Combine(AppContext.BaseDirectory, ConfigurationJsons.DefaultFileName)).AbsoluteUri }],
		ContentMirrors = Environment.ProcessPath is { } ProgramFile ? [new() { Uri = new Uri(ProgramFile).AbsoluteUri }] : [],
	};
}
