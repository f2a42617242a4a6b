/*
 * Exception for payloads whose type is "uploadnotfounderror", chosen by the case-insensitive
 * lookup in ApiExceptions.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UploadNotFoundErrorException : ApiException
{
    public static string Type => "uploadnotfounderror";

    public UploadNotFoundErrorException(ErrorJson Error) : base(Error)
    {
    }
}
