/*
 * Shared, reusable instances of the three parameterless result records.
 */
namespace UpdateFramework.Data.Results;

public static class Singletons
{
	public static SuccessResult Success { get; } = new();
	public static NoInvocationResult NoInvocationResult { get; } = new();
	public static ErrorResult Error { get; } = new();
}
