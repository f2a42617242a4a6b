/*
 * Turns an API error payload into an exception. The error key is matched after converting it to
 * upper case with the invariant culture. A null Error or a null key matches no named case and
 * gives a plain ApiException. The message falls back to UniversalConnectivity.Null when there is
 * no summary.
 */
using System;

namespace UniversalMigrator.Connectivity.Alfresco;

public static class ApiExceptions
{
	public static ApiException Create(ErrorJson Error)
	{
		ApiException ret;
		// Upper-casing first lets a key such as "Entity Not Found" match the "ENTITY NOT FOUND"
		// case.
		var Key = Error?.ErrorKey?.ToUpperInvariant();
		switch (Key)
		{
			case "ENTITY NOT FOUND":
				{
					ret = new EntityNotFoundApiException(Error);
					break;
				}

			case "DEFAULT":
				{
					ret = new ApiDefaultApiException(Error);
					break;
				}

			default:
				{
					ret = new ApiException(Error);
					break;
				}

		}

		return ret;
	}
}

public class EntityNotFoundApiException : ApiException
{
	public EntityNotFoundApiException(ErrorJson Error)
		: base(Error)
	{ }
}

public class ApiDefaultApiException : ApiException
{
	public ApiDefaultApiException(ErrorJson Error)
		: base(Error)
	{ }
}

public class ApiException : Exception
{
	/// <summary>
	/// Error may be null here, because the constructor passes it straight through.
	/// </summary>
	private static string NiceMessage(ErrorJson Input) => Input?.BriefSummary ?? UniversalConnectivity.Null;

	public ErrorJson Error { get; }

	public ApiException(ErrorJson Error)
		: base(NiceMessage(Error))
	{
		this.Error = Error;
	}
}
