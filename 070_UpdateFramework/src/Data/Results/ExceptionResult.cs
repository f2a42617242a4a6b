/*
 * Error result that holds the exception behind it. The exception is supplied at construction,
 * because there is no parameterless constructor.
 */
namespace UpdateFramework.Data.Results;

public record ExceptionResult: ErrorResult
{
	public ExceptionResult(Exception Exception) => this.Exception = Exception;
	protected ExceptionResult(ExceptionResult original)
		: base(original)
	{
		Exception = original.Exception;
	}

	public Exception Exception { get; init; }
}
