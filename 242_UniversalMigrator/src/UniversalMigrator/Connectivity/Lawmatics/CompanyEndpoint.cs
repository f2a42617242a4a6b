/*
 * Company records live under the "companies" path, and all request logic comes from
 * Endpoint<CompanyJson>.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage(
  "ReSharper",
  "RedundantExtendsListEntry",
  Justification = "Reference docs requires it"
)]
public class CompanyEndpoint : Endpoint<CompanyJson>
{
  protected override string UriFragment() => "companies";
}
