/*
 * Parses an EntryPoint option into an optional value of T, starting from Default, which stays the
 * result when the option is absent.
 */
using Mono.Options;

namespace Framework.CommandLine;

public class ProgramEntryPointArgumentSetParser<T> : ArgumentSetParser<ProgramEntryPointArgumentSetResult<T>> where T : struct
{
    public T? Default { get; init; }
    public T? Unknown { get; init; }

    public override ProgramEntryPointArgumentSetResult<T> Parse(IEnumerable<string> Input)
    {
        var EntryPoint = Default;

        var OptionSet = new OptionSet()
        {
            { "EntryPoint=", "the entry point of the application to run", (string x) =>
                {
                    // If converting the text to T yields a value, it is kept; otherwise EntryPoint
                    // becomes Unknown, which may itself be null.
                    if (x.Parse().AsEnum<T>().TryGetValue(default(T?)) is { } Value)
                        EntryPoint = Value;
                    else
                        EntryPoint = Unknown;
                }
            },
        };

        OptionSet.Parse(Input);

        return new ProgramEntryPointArgumentSetResult<T>
        {
            EntryPoint = EntryPoint,
        };
    }
}
