/*
 * Exception that keeps the parsed API error body and uses its Message as the exception message;
 * Error may be null.
 */
using System;
using UniversalMigrator.Connectivity.MFiles.Endpoints;

namespace UniversalMigrator.Connectivity.MFiles;

public class ApiException : Exception
{
	public ErrorResponseJson? Error { get; init; }

	public ApiException(ErrorResponseJson? Error) : base(Error?.Message)
	{
		this.Error = Error;
	}
}
