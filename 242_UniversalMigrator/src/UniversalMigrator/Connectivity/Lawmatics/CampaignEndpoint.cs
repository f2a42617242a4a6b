/*
 * Campaign records live under the "campaigns" path, and all request logic comes from
 * Endpoint<CampaignJson>.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage(
  "ReSharper",
  "RedundantExtendsListEntry",
  Justification = "Reference docs requires it"
)]
public class CampaignEndpoint : Endpoint<CampaignJson>
{
  protected override string UriFragment() => "campaigns";
}
