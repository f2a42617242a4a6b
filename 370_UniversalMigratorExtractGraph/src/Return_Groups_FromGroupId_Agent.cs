/*
 * Fetches one Graph group by the filter's identifier and yields exactly one result carrying the
 * group array, the caught exception, or neither.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

/// <summary>
///     Graph API Agent: Capture <c>Groups</c> (using <see cref="GroupId"/>).
/// </summary>
internal class Return_Groups_FromGroupId_Agent :
  Return_Agent<Return_Groups_FromGroupId>
{
  public required Return_Groups_FromGroupId_Filter Filter { protected get; init; }

  protected override async IAsyncEnumerable<object> InvokeInternalAsync(
    ApiClient ApiClient,
    [EnumeratorCancellation] CancellationToken Token)
  {
    // Declarations
    Return_Groups_FromGroupId_Results Results;

    // Initializations
    ImmutableArray<Microsoft.Graph.Models.Group>? Items = default;
    Exception? Exception = default;

    // Get single group
    try
    {
      // A non-string or blank value skips the call, leaving both Success and Error null in the
      // yielded result.
      if (Filter.TryGetValue() is string GroupId && GroupId.IsNotBlank())
      {
        Microsoft.Graph.Models.Group? Item = await ApiClient.Client.Groups[GroupId].GetAsync(default, Token).DefaultAwait();
        Items = new[] {
          Item
        }.WhereIsNotNull().ToImmutableArray();
      }
    }
    catch (Exception E)
    {
      // Failures are captured rather than thrown because C# forbids yield return inside a try with
      // a catch, so the single result carries the error instead.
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
