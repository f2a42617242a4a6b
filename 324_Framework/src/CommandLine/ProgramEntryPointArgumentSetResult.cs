/*
 * Record holding the parsed entry point; Values reports it under EntryPoint, giving a null string
 * when none was set.
 */
namespace Framework.CommandLine;

public record ProgramEntryPointArgumentSetResult<T> : ArgumentSetResult where T : struct
{
    public T? EntryPoint { get; init; }

    public override IEnumerable<KeyValuePair<string, string>> Values()
    {
        return new Dictionary<string, string>
        {
            { "EntryPoint", EntryPoint?.ToString() },
        };
    }
}
