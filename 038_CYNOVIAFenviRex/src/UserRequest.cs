/*
 * Request whose next content is always a new, empty ExpandoObject.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public class UserRequest
	: RequestBase
{
	protected override Object? GetNextContent()
	{
		return new ExpandoObject();
	}
}
