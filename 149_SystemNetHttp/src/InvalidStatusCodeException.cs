/*
 * Reports a disallowed HTTP status, carrying that code as the request status.
 */
namespace System.Net.Http;

public class InvalidStatusCodeException : HttpRequestException
{
    public InvalidStatusCodeException(HttpStatusCode Code)
            : base($"The Status code {Code} is not allowed", null, Code)
    {
    }
}
