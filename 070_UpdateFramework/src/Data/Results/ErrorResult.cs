/*
 * Result that marks a failure. The debugger display tags it with the Error id, and subclasses
 * inherit that tag.
 */
using System.Collections.Immutable;

namespace UpdateFramework.Data.Results;

public record ErrorResult: ResultBase
{
	public ErrorResult()
	{
	}
	protected ErrorResult(ErrorResult original)
		: base(original)
	{
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add("Error");
}
