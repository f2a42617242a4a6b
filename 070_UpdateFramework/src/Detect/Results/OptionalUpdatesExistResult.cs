/*
 * Newer packages exist, but none of them is mandatory.
 */
namespace UpdateFramework.Detect.Results;

public record OptionalUpdatesExistResult : UpdatesExistResult
{
}
