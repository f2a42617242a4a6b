/*
 * Exception for payloads whose type is "contactnumberconflict", chosen by the case-insensitive
 * lookup in ApiExceptions.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class ContactNumberConflictException : ApiException
{
    public static string Type => "contactnumberconflict";

    public ContactNumberConflictException(ErrorJson Error) : base(Error)
    {
    }
}
