/*
 * Declares fetching one precedent by key as a SOAP data type; the result may be null.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IPrecedentEndpoint : IApiEndpoint
{
    Task<Precedent?> GetAsync(
        string Key
    );
}
