/*
 * Success variant for when nothing was invoked. It is displayed with the inherited Success id.
 */
namespace UpdateFramework.Data.Results;

public record NoInvocationResult: SuccessResult
{
	public NoInvocationResult()
	{
	}
	protected NoInvocationResult(NoInvocationResult original)
		: base(original)
	{
	}
}
