/*
 * Custom contact types live under "custom_contact_types"; theirs is the one type for which
 * FieldExtractor builds an explicit fields list.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage(
  "ReSharper",
  "RedundantExtendsListEntry",
  Justification = "Reference docs requires it"
)]
public class CustomContactTypeEndpoint : Endpoint<CustomContactTypeJson>
{
  protected override string UriFragment() => "custom_contact_types";
}
