/*
 * Converts each ContactRelatedContact row into one ContactRelatedEntityPacket that links a parent
 * contact to a child contact, with both ends typed as ContactPacket. The child's kind is the
 * subject of the role found in the Roles cache under the row's role id. It falls back to
 * DefaultValues.ChildRoleSubject when the lookup gives null or the found role's subject is null.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Contracts;
using UniversalMigrator.Extract.BelroDex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedContact, Include_Any> {
  public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
  /// <summary>
  /// Role table keyed by role id and read through ById once for each converted row.
  /// </summary>
  public required ContactRelatedContactRoleCache Roles { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact Input, QueryExtractorInputContext InputContext) {
    var Id = $"{Input.Id}";

    if (FlagOptions.IsEnabled(Include_ContactRelatedContact, false))
      yield return new Frame<ContactRelatedEntityPacket> {
        Original = {
          Id = Frame.AggregateId(Id, FeatureKeys.Base_SubjectId),
          Parent = {
            Type = MigrationDbContextTables.ContactPacket,
            Id = $"{Input.ParentContactId}"
          },
          Child = {
            Type = MigrationDbContextTables.ContactPacket,
            Id = $"{Input.ChildContactId}",
            Kind = Roles.ById.TryGetValue(Input.ChildContactRelatedContactRoleId, null)?.Subject ?? DefaultValues.ChildRoleSubject
          }
        }
      }.CreateIfValid();
  }
}
