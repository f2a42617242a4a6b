/*
 * Reads an integer ParentProcessId option from argument strings with Mono.Options and wraps it in
 * a result record; StaticParse builds a fresh parser for each call.
 */
using Mono.Options;

namespace Framework.CommandLine;

public class ParentProcessCommandLineArgumentSetParser : ArgumentSetParser<ParentProcessCommandLineArgumentSetParserResult>
{
    public static ParentProcessCommandLineArgumentSetParserResult StaticParse(IEnumerable<string> Input) => new ParentProcessCommandLineArgumentSetParser().Parse(Input);

    public override ParentProcessCommandLineArgumentSetParserResult Parse(IEnumerable<string> Input)
    {
        // Stays 0 when the option is absent; if it appears twice, the later value wins.
        var ParentProcessId = 0;

        var OptionSet = new OptionSet()
        {
            { "ParentProcessId=", "the process ID of the parent process", (int x) => ParentProcessId = x },
        };

        // Arguments this option set doesn't recognise are returned by Parse and ignored here.
        OptionSet.Parse(Input);

        return new ParentProcessCommandLineArgumentSetParserResult
        {
            ParentProcessId = ParentProcessId,
        };
    }
}
