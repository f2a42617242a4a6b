/*
 * Query endpoint for address records on the default path Address.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class PostalAddressEndpoint : QueryEndpoint<PostalAddressJson>
{
    protected override string GetDefaultPath()
        => "Address";
}
