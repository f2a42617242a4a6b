/*
 * Exception for payloads whose type is "updatefailed", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UpdateFailedException : ApiException
{
    public static string Type => "updatefailed";

    public UpdateFailedException(ErrorJson Error) : base(Error)
    {
    }
}
