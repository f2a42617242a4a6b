/*
 * Serializes a configuration to JSON and writes it to a file, then returns the incoming results
 * unchanged. The action is built either from a whole configuration, using the default file name,
 * or from one package.
 */
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text.Json;
using UpdateFramework.Data;

namespace UpdateFramework.CommandLine;


public record WriteConfigurationCommandLineAction : CommandLineAction
{
    public WriteConfigurationCommandLineAction(
        ConfigurationJson Configuration)
        : base()
    {
        this.Configuration = Configuration;
        this.OutputFileName = ConfigurationJsons.DefaultFileName;
    }

    public WriteConfigurationCommandLineAction(PackageJson Package)
        : base()
    {
        this.Configuration = ConfigurationJson.From(new[] { Package });
        // A single package is wrapped in its own configuration, and its id is put before the
        // default name; for example, id "App" gives "App." followed by the default name.
        this.OutputFileName = $"{Package.Id}.{ConfigurationJsons.DefaultFileName}";
    }

    public ConfigurationJson Configuration { get; init; }
    public string OutputFileName { get; init; }


    public override ImmutableList<CommandLineResult> Invoke(
        ImmutableList<CommandLineResult> args)
    {
        var fullFileName = this.OutputFileName;
        var fullProcessPath = Environment.ProcessPath ?? "";
        // The file goes beside the executable when the process path is known. Otherwise the bare
        // name resolves against the current directory, and WhereIsNotBlank drops a blank directory
        // before Path.Combine. File.WriteAllText then replaces any existing file.
        if (fullProcessPath.IsNotBlank())
            fullFileName =
                Path.Combine(
                    new[] {
                        Path.GetDirectoryName(fullProcessPath),
                        this.OutputFileName
                    }.WhereIsNotBlank().ToArray());

        var json = ConfiguredJsonSerializers.Configuration.Serialize(this.Configuration);
        File.WriteAllText(fullFileName, json);
        return args;
    }
}
