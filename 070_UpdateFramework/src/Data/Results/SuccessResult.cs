/*
 * Result that marks success. The debugger display tags it with the Success id, which
 * NoInvocationResult inherits.
 */
namespace UpdateFramework.Data.Results;

public record SuccessResult: ResultBase
{
	public SuccessResult()
	{
	}
	protected SuccessResult(SuccessResult original)
		: base(original)
	{
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add("Success");
}
