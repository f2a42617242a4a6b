/*
 * Command-line result whose value is an immutable list of argument strings.
 */
using System.Collections.Immutable;

namespace UpdateFramework.CommandLine;


public record UnknownCommandLineResults : CommandLineResult<ImmutableList<string>>
{
}
