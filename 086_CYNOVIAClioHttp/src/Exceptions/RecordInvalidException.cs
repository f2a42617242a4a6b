/*
 * Exception for "recordinvalid" payloads; it can also be raised locally with a default or given
 * message, each wrapped in a payload of that type.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class RecordInvalidException : ApiException
{
    public static string Type => "recordinvalid";

    public RecordInvalidException() : base(RecordInvalidException.Type, "The provided data was not valid.")
    {
    }

    public RecordInvalidException(string Message) : base(RecordInvalidException.Type, Message)
    {
    }

    public RecordInvalidException(ErrorJson Error) : base(Error)
    {
    }
}
