/*
 * Exception for payloads whose type is "unprocessableentity", chosen by the case-insensitive
 * lookup in ApiExceptions.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UnprocessableEntityException : ApiException
{
    public static string Type => "unprocessableentity";

    public UnprocessableEntityException(ErrorJson Error) : base(Error)
    {
    }
}
