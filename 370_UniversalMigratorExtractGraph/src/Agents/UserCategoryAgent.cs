/*
 * Maps each directory group from the group query to one user-category packet, with the display
 * name as subject, the description, the created and deleted times and the serialized group as
 * source content. This happens only while the user-category include flag is enabled.
 */
#region Imports

using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Threading;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.Graph.Agents;

internal class UserCategoryAgent : Agent<Group, Include_Any>
{
  #region Connectivity

  public required Include_UserCategory Include_UserCategory { protected get; init; }
  public required GroupApiQuery Cache { protected get; init; }

  #endregion
  #region Methods

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Group Input, QueryExtractorInputContext InputContext, AgentContext Context)
  {
    // A group without an id gets an empty id, and nothing is yielded when the flag is off.
    string userCategoryId = Input.Id ?? string.Empty;

    if (FlagOptions.IsEnabled(Include_UserCategory))
    {
      Frame<UserCategoryPacket> userCategoryFrame = new ()
      {
        Original =
        {
          Id = userCategoryId,
          Subject = Input.DisplayName ?? string.Empty,
          Description = Input.Description ?? string.Empty,
          Created = 
          {
            At = Input.CreatedDateTime?.UtcDateTime,
          },
          Deleted = 
          {
            At = Input.DeletedDateTime?.UtcDateTime,
          },
        },
        Source =
        {
          Content = Serialize(Input)
        },
      };

      yield return userCategoryFrame.Create();
    }

  }

  /// <summary>
  /// GroupApiQuery implements IAsyncEnumerable&lt;Group&gt; and is returned directly as the item
  /// source.
  /// </summary>
  protected override IAsyncEnumerable<Group> GetItemsAsync(CancellationToken Token)
  {
    return Cache;
  }

  #endregion
}
