/*
 * Bundles every header section parsed from one HTTP response into a single record, each section
 * built from the same message.
 */
namespace CYNOVIA.Clio.Http.Headers
{

    public record All
    {
        public Api Api { get; init; }
        public BulkAction BulkAction { get; init; }
        public Events Events { get; init; }
        public RateLimit RateLimit { get; init; }
        public Request Request { get; init; }
        public Response Response { get; init; }


        /// <summary>
        /// A null response, the default, yields sections with nothing parsed.
        /// </summary>
        public All(HttpResponseMessage? This = default)
        {
            this.Api = new(This);
            this.BulkAction = new(This);
            this.Events = new(This);
            this.RateLimit = new(This);
            this.Request = new(This);
            this.Response = new(This);
        }
    }
}
