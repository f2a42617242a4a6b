/*
 * Exception for payloads whose type is "invalidfields", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class InvalidFieldsException : ApiException
{
    public static string Type => "invalidfields";

    public InvalidFieldsException(ErrorJson Error) : base(Error)
    {
    }
}
