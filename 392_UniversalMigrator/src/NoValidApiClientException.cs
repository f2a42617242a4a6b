/*
 * An InvalidOperationException with a fixed message saying no API client can service the request.
 */
namespace UniversalMigrator
{
    public class NoValidApiClientException : InvalidOperationException
    {
        public NoValidApiClientException() : base("No API clients can service this request.")
        {

        }
    }
}
