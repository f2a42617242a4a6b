/*
 * Turns each source Account into a contact packet, but only when contact inclusion is enabled;
 * otherwise the account yields nothing. The single full name is split into a kind and name parts,
 * while the full name is also kept as given.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.Dalriro.Agents;

class AccountAgent
  : Agent<Account, Include_Any>
{
  /// <summary>
  /// Required and init-only, so it must be set when the agent is built; only the agent itself reads
  /// it, to decide whether accounts produce contacts.
  /// </summary>
  public required Include_Contact
    Include_Contact
  {
    protected get;
    init;
  }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(
    Account Input,
    QueryExtractorInputContext InputContext)
  {
    var Id = GetAccountId(Input.Id);

    // With contacts disabled the iterator ends without yielding, so the account produces no items
    // at all.
    if (Include_Contact.IsEnabled())
    {
      // ParseName splits the one FullName string into a contact kind and separate name parts, all
      // returned through out variables.
      ContactPacket
        .ParseName(
          Input.FullName,

          out var Kind,
          out var Prefix,
          out var FirstName,
          out var MiddleName,
          out var LastName,
          out var Suffix
          );

      // Created and Updated take the account timestamps converted with WithTimeZone to
      // TargetTimeZone.Value.
      yield return
      new ContactPacket
      {
        Id = Id,
        Kind = Kind,
        ReferenceCode = Input.ReferenceCode,

        FullName = Input.FullName,
        Prefix = Prefix,
        FirstName = FirstName,
        MiddleName = MiddleName,
        LastName = LastName,
        Suffix = Suffix,

        Created =
        {
          At = Input.Created_At
            .WithTimeZone(TargetTimeZone.Value)
        },

        Updated =
        {
          At = Input.Updated_At
            .WithTimeZone(TargetTimeZone.Value)
        }
      }
      .Create();
    }
  }
}
