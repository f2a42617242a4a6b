namespace UniversalMigrator.Connectivity.Sharepoint;

internal partial class RetryOnHttpStatusCodes_Custom<TInput>
{
    // The response headers GetDelay reads. The original values are not in this repository: the
    // delay header is the one the throttling page linked in ApiClient.cs names; the retry-action
    // pair is read from its names only and is not known to be what the server sends (when it does
    // not match, the base delay rule applies).
    private const string header_name_retryaction = "Retry-Action";
    private const string header_value_retryaction = "Retry";
    private const string header_name_delay = "Retry-After";
}
