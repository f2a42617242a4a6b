/*
 * Registers the h/help flag. When the flag is seen, two actions are emitted: a help action bound
 * to the parent option set, then an exit action.
 */
using Mono.Options;

namespace UpdateFramework.CommandLine;


public class ShowHelpCommandLineParser : CommandLineParser
{
    public ShowHelpCommandLineParser(TextWriter TextWriter)
        : base()
        => this.TextWriter = TextWriter;

    public TextWriter TextWriter { get; }

    public override OptionSet CreateOptionSet(
        OptionSet ParentOptionSet,
        Action<CommandLineResult> OutputResult)
    {
        var options = new OptionSet();
        options.Add(
            "h|help",
            "Show this message and exit",
            x =>
            {
                // ParentOptionSet is passed instead of the local set, which holds only this flag,
                // so the help text can list more than this one option.
                OutputResult(new ShowHelpCommandLineAction(ParentOptionSet, TextWriter)
                    { Enabled = true });

                OutputResult(new ExitProcessCommandLineAction()
                    { Enabled = true });
            });

        return options;
    }
}
