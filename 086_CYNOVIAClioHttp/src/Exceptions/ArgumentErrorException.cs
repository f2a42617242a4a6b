/*
 * Exception for payloads whose type is "argumenterror", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class ArgumentErrorException : ApiException
{
    public static string Type => "argumenterror";

    public ArgumentErrorException(ErrorJson Error) : base(Error)
    {
    }
}
