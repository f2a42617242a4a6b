/*
 * Command-line result carrying the deserialized parent-process description.
 */
namespace UpdateFramework.CommandLine;

public record InvokedByCommandLineResult : CommandLineResult<InvokedByJson>
{
}
