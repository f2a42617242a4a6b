/*
 * Exception for payloads whose type is "deletefailed", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class DeleteFailedException : ApiException
{
    public static string Type => "deletefailed";

    public DeleteFailedException(ErrorJson Error) : base(Error)
    {
    }
}
