/*
 * Maps a parsed error body to an exception. An ExceptionName of FORBIDDENEXCEPTION, in any letter
 * case, gives UnathorizedApiException; anything else, including null, gives ApiException.
 */
using UniversalMigrator.Connectivity.MFiles.Endpoints;

namespace UniversalMigrator.Connectivity.MFiles;

public static class ApiExceptions
{
	public static ApiException FromErrorResponse(ErrorResponseJson? Error)
	{
		if (Error?.ExceptionName?.ToUpperInvariant() == "FORBIDDENEXCEPTION")
		{
			return new UnathorizedApiException(Error);
		}
		else
		{
			return new ApiException(Error);
		}
	}
}
