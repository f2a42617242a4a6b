/*
 * Holds the namespaces and contract names the SOAP interfaces pass to their attributes; as const
 * values they are compiled into each attribute.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

internal static class SoapConfiguration
{
    public const string DataContractsNamespace = "http://schemas.datacontract.org/2004/07/OfficeExpress.Contracts.DataContracts";
    public const string ServiceNamespace = "http://officeexpress.leap.com.au/svc";
    /// <summary>
    /// Each name equals an interface name, so the async contracts, which set Name, and the blocking
    /// ones, which default to their interface name, resolve to one contract.
    /// </summary>
    public const string SubscriptionServiceName = "ISubscriptionService";
    public const string FileServiceName = "IFileService";
    public const string AuthenticationServiceName = "IAuthenticationService";
    public const string QueryServiceName = "IQueryService";
}
