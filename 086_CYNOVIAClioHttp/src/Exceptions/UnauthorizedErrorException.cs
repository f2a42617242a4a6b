/*
 * Exception for payloads whose type is "unauthorizederror", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UnauthorizedErrorException : ApiException
{
    public static string Type => "unauthorizederror";

    public UnauthorizedErrorException(ErrorJson Error) : base(Error)
    {
    }
}
