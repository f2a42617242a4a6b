/*
 * Exception for payloads typed "ratelimited", compared without regard to case.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Exceptions;

public class RateLimitedException : ApiException
{
    public static string Type => "ratelimited";

    public RateLimitedException(ErrorJson Error) : base(Error)
    {
    }
}
