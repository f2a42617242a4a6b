/*
 * Exception that carries an API error record and uses its Details as the message.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public class ApiException
	: Exception
{
	public ErrorJson Error { get; }

	public ApiException(ErrorJson Error)
		: base(Error.Details)
	{
		this.Error = Error;
	}
}
