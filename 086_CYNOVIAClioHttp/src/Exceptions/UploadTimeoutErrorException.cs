/*
 * Exception for payloads whose type is "uploadtimeouterror", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class UploadTimeoutErrorException : ApiException
{
    public static string Type => "uploadtimeouterror";

    public UploadTimeoutErrorException(ErrorJson Error) : base(Error)
    {
    }
}
