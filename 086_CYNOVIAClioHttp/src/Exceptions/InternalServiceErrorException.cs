/*
 * Exception for payloads whose type is "internalserviceerror", chosen by the case-insensitive
 * lookup in ApiExceptions.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class InternalServiceErrorException : ApiException
{
    public static string Type => "internalserviceerror";

    public InternalServiceErrorException(ErrorJson Error) : base(Error)
    {
    }
}
