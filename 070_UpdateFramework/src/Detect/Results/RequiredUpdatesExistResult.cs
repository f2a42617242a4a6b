/*
 * Newer packages exist, and at least one is mandatory.
 */
namespace UpdateFramework.Detect.Results;

public record RequiredUpdatesExistResult : UpdatesExistResult
{
}
