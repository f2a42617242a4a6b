/*
 * Fetches the groups a user belongs to, using the user identifier from the filter, and yields
 * exactly one result with the group array, the caught exception, or neither.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using Microsoft.Graph.Groups;
using Microsoft.Kiota.Abstractions;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

/// <summary>
///     Graph API Agent: Capture <c>Groups</c> (using <see cref="UserId"/>).
/// </summary>
internal class Return_Groups_FromUserId_Agent :
  Return_Agent<Return_Groups_FromUserId>
{
  public required Return_Groups_FromUserId_Filter Filter { protected get; init; }

  protected override async IAsyncEnumerable<object> InvokeInternalAsync(
    ApiClient ApiClient,
    [EnumeratorCancellation] CancellationToken Token)
  {
    // Declarations
    Return_Groups_FromUserId_Results Results;

    // Initializations
    ImmutableArray<Microsoft.Graph.Models.Group>? Items = default;
    Exception? Exception = default;

    // Get the groups the user is a member of
    try
    {
      // A non-string or blank identifier skips the request, so Success and Error both stay null.
      if (Filter.TryGetValue() is string UserId && UserId.IsNotBlank())
      {
        // GraphGroup narrows the user's memberOf collection to group objects, leaving out other
        // directory object types.
        List<Microsoft.Graph.Models.Group> Items_ = await ApiClient.Client.Users[UserId].MemberOf.GraphGroup.ListAsync(Token).ToListAsync(Token).DefaultAwait();
        Items = Items_.ToImmutableArray();
      }
    }
    catch (Exception E)
    {
      // Kept for the result because yield return cannot sit inside this try block.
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
