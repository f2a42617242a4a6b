/*
 * Turns each directory user from the user query into migration packets: one user packet holding
 * the mapped profile fields and the serialized source object, plus one user-category membership
 * packet for each directory object in the user's member-of list. Each kind of packet is produced
 * only when its own include flag is enabled, so either can be switched on without the other.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.Graph.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
  #region Connectivity

  public required Include_User Include_User { protected get; init; }
  public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init;  }
  public required UserApiQuery Cache { protected get; init; }

  #endregion
  #region Methods

  protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext, AgentContext Context)
  {
    // A missing id becomes an empty string, and this same value is both the user packet id and the
    // participant id of every membership packet.
    string userId = Input.Id ?? string.Empty;

    string participantType = MigrationDbContextTables.UserPacket;

    if (FlagOptions.IsEnabled(Include_User))
    {
      // A null AccountEnabled counts as enabled, so true or null gives Active and only false gives
      // Inactive; the updated time comes from the last password change.
      Frame<UserPacket> userFrame = new ()
      {
        Original =
        {
          Status = (Input.AccountEnabled ?? true) 
                     ? PacketStatus.Active 
                     : PacketStatus.Inactive,
          Id = userId,
          FullName = Input.DisplayName ?? string.Empty,
          FirstName = Input.GivenName ?? string.Empty,
          LastName = Input.Surname ?? string.Empty,
          Email = Input.Mail ?? string.Empty,
          Fax = Input.FaxNumber ?? string.Empty,
          Phone = Input.MobilePhone ?? string.Empty,
          Title = Input.JobTitle ?? string.Empty,
          Created =
          {
            At = Input.CreatedDateTime?.UtcDateTime 
          },            
          Updated = 
          {
            At = Input.LastPasswordChangeDateTime?.UtcDateTime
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

      yield return userFrame.Create();
    }

    if (FlagOptions.IsEnabled(Include_UserCategoryParticipatingUser))
    {
      // One packet is made for each membership entry, with an id built from both the user id and
      // the category id and the user table name as participant type.
      foreach (DirectoryObject memberOf in Input.MemberOf.EmptyIfNull())
      {
        string userCategoryId = memberOf.Id ?? string.Empty;

        Frame<UserCategoryParticipatingEntityPacket> userCategoryParticipatingEntityFrame = new()
        {
          Original =
          {
            Id = Frame.AggregateId(userId, userCategoryId),
            UserCategory =
            {
              Id = userCategoryId,
            },
            Participant = 
            {
              Type = participantType,
              Id = userId,
            },
          },
          Source =
          {
            Content = Serialize(memberOf)
          },
        };

        yield return userCategoryParticipatingEntityFrame.Create();
      }
    }
  }

  /// <summary>
  /// UserApiQuery implements IAsyncEnumerable&lt;User&gt;, so the query itself is returned as the
  /// item source.
  /// </summary>
  protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
  {
    return Cache;
  }

  #endregion
}
