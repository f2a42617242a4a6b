/*
 * Exception for payloads whose type is "conflicterror", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class ConflictErrorException : ApiException
{
    public static string Type => "conflicterror";

    public ConflictErrorException(ErrorJson Error) : base(Error)
    {
    }
}
