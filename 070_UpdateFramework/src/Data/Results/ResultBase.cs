/*
 * Abstract base shared by the success and error result records.
 */
namespace UpdateFramework.Data.Results;

public abstract record ResultBase: DisplayRecord
{
	protected ResultBase()
	{
	}
	protected ResultBase(ResultBase original)
		: base(original)
	{
	}
}
