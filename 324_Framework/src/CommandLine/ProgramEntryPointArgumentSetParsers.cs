/*
 * Shortcut that builds a parser with the given Default and Unknown values and parses the input
 * once.
 */
namespace Framework.CommandLine;

public static class ProgramEntryPointArgumentSetParsers
{
    public static ProgramEntryPointArgumentSetResult<T> Parse<T>(IEnumerable<string> Input, T? Default = default, T? Unknown = default) where T : struct
        => new ProgramEntryPointArgumentSetParser<T>
        {
            Default = Default,
            Unknown = Unknown,
        }.Parse(Input);
}
