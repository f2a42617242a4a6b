/*
 * A record holding the two SharePoint authentication cookies. It shows as valid in the debugger
 * only when both are non-blank, and turns them into a case-insensitive map from cookie name to
 * value for requests.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public record ApiClientToken : DisplayRecord
{
    public required string FedAuth { get; init; }

    public required string Rtfa { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Status.IsValid(new string[] { FedAuth, Rtfa }.Where(x => x.IsBlank()).IsEmpty());

    public IDictionary<string, string> ToCookieDictionary() =>
        new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            [ApiClientTokenNames.FedAuth] = FedAuth,
            [ApiClientTokenNames.Rtfa] = Rtfa,
        };
}
