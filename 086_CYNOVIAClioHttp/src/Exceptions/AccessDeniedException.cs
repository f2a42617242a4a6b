/*
 * Exception for payloads whose type is "accessdenied", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class AccessDeniedException : ApiException
{
    public static string Type => "accessdenied";

    public AccessDeniedException(ErrorJson Error) : base(Error)
    {
    }
}
