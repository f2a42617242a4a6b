/*
 * Person records live under the "people" path, and all request logic comes from
 * Endpoint<PersonJson>.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage(
  "ReSharper",
  "RedundantExtendsListEntry",
  Justification = "Reference docs requires it"
)]
public class PersonEndpoint : Endpoint<PersonJson>
{
  protected override string UriFragment() => "people";
}
