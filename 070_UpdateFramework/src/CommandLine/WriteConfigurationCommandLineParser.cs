/*
 * Registers the updateconfig-write flag. When the flag is seen, it emits an action that writes the
 * configuration given at construction, followed by an exit action.
 */
using Mono.Options;
using UpdateFramework.Data;

namespace UpdateFramework.CommandLine;


public class WriteConfigurationCommandLineParser : CommandLineParser
{
    public WriteConfigurationCommandLineParser(ConfigurationJson Configuration)
        : base()
    {
        this.Configuration = Configuration;
    }

    public ConfigurationJson Configuration { get; }

    public override OptionSet CreateOptionSet(
        OptionSet ParentOptionSet,
        Action<CommandLineResult> OutputResult)
    {
        var options = new OptionSet();

        // There is no "=" in the option name, so Mono.Options treats it as a plain flag that takes
        // no value.
        options.Add(
            "updateconfig-write",
            "Write the current product configuration",
            x =>
            {
                OutputResult(new WriteConfigurationCommandLineAction(this.Configuration)
                    { Enabled = true });

                OutputResult(new ExitProcessCommandLineAction()
                    { Enabled = true });
            });

        return options;
    }
}
