/*
 * Writes the descriptions of the stored option set to the stored writer. It returns the incoming
 * results unchanged, so the list it gets is passed on as it was.
 */
using System.Collections.Immutable;
using Mono.Options;

namespace UpdateFramework.CommandLine;


public record ShowHelpCommandLineAction : CommandLineAction
{
    public ShowHelpCommandLineAction(OptionSet OptionSet, TextWriter TextWriter)
        : base()
    {
        this.OptionSet = OptionSet;
        this.TextWriter = TextWriter;
    }

    public OptionSet OptionSet { get; init; }
    public TextWriter TextWriter { get; init; }

    public override ImmutableList<CommandLineResult> Invoke(
        ImmutableList<CommandLineResult> args)
    {
        this.OptionSet.WriteOptionDescriptions(this.TextWriter);
        return args;
    }
}
