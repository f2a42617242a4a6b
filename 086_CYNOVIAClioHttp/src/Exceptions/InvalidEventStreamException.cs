/*
 * Exception for payloads whose type is "invalideventstream", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class InvalidEventStreamException : ApiException
{
    public static string Type => "invalideventstream";

    public InvalidEventStreamException(ErrorJson Error) : base(Error)
    {
    }
}
