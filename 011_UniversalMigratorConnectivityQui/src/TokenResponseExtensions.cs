/*
 * Turns an ApiClientToken into a ServiceContext for QuickBooks Online calls against a realm. The
 * token's access token authorizes requests through an OAuth2RequestValidator.
 */
using Intuit.Ipp.Core;
using Intuit.Ipp.Security;

using Intuit.Ipp.OAuth2PlatformClient;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Connectivity.Quickbooks;

public static class TokenResponseExtensions
{

    public static ServiceContext? ToServiceContext(this ApiClientToken This, string RealmId, string BaseUri)
    {
        ServiceContext? Context = null;

        // A blank access token yields a null context rather than a context that cannot authorize
        // requests.
        if (This.AccessToken.IsNotBlank())
        {
            OAuth2RequestValidator Validator = new(This.AccessToken);
            // The configuration fixes the QBO minor version and base URL, and sets the request
            // logger to Serilog's no-op logger, so request logs go nowhere.
            Context = new(RealmId, IntuitServicesType.QBO, Validator)
            {
                IppConfiguration =
                {
                    MinorVersion = { Qbo = "74" },
                    BaseUrl = { Qbo = BaseUri },
                    AdvancedLogger =
                    {
                        RequestAdvancedLog =
                        {
                            CustomLogger = Serilog.Core.Logger.None
                        }
                    }
                }
            };
        }

        return Context;
    }
}
