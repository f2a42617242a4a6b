/*
 * Exception for payloads typed "forbiddenerror", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class ForbiddenException : ApiException
{
    public static string Type => "forbiddenerror";

    public ForbiddenException(ErrorJson Error) : base(Error)
    {
    }
}
