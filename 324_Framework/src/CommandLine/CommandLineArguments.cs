namespace Framework.CommandLine;

/// <summary>
/// The arguments the process was started with, without the program itself.
/// </summary>
public record CommandLineArguments
{
	public ImmutableArray<string> Values { get; init; } = [.. Environment.GetCommandLineArgs().Skip(1)];
}
