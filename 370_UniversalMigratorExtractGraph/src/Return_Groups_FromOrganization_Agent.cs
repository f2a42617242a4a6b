/*
 * Lists every group visible to the client and yields exactly one result holding either the full
 * array or the exception that stopped the listing.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using Microsoft.Graph.Groups;
using Microsoft.Kiota.Abstractions;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

/// <summary>
///     Graph API Agent: Capture <c>Groups</c> (using none).
/// </summary>
internal class Return_Groups_FromOrganization_Agent :
  Return_Agent<Return_Groups_FromOrganization>
{
  protected override async IAsyncEnumerable<object> InvokeInternalAsync(
    ApiClient ApiClient,
    [EnumeratorCancellation] CancellationToken Token)
  {
    // Declarations
    Return_Groups_FromOrganization_Results Results;

    // Initializations
    ImmutableArray<Microsoft.Graph.Models.Group>? Items = default;
    Exception? Exception = default;

    // Get all groups
    try
    {
      // The listing is collected whole before conversion, so an exception partway leaves Items
      // null and discards anything already read.
      List<Microsoft.Graph.Models.Group> Items_ = await ApiClient.Client.Groups.ListAsync(Token).ToListAsync(Token).DefaultAwait();
      Items = Items_.ToImmutableArray();
    }
    catch (Exception E)
    {
      // Captured instead of thrown, so the result below reports it.
      Exception = E;
    }

    // Output
    yield return Results = new()
    {
      Success = Items,
      Error = Exception,
    };
  }
}
