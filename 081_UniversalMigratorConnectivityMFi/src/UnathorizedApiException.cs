/*
 * ApiException subtype that ApiExceptions returns for errors named FORBIDDENEXCEPTION; it adds no
 * members.
 */
using UniversalMigrator.Connectivity.MFiles.Endpoints;

namespace UniversalMigrator.Connectivity.MFiles;

public class UnathorizedApiException : ApiException
{
	public UnathorizedApiException(ErrorResponseJson Error) : base(Error)
	{

	}
}
