/*
 * Exception for payloads whose type is "parametermissing", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class ParameterMissingException : ApiException
{
    public static string Type => "parametermissing";

    public ParameterMissingException(ErrorJson Error) : base(Error)
    {
    }
}
