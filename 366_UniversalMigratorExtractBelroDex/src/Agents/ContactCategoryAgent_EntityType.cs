/*
 * Turns each EntityType record into one ContactCategoryPacket frame that carries a derived id and
 * the record's subject. Nothing is yielded for a record when the Include_ContactCategory flag
 * check fails.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelroDex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class ContactCategoryAgent_EntityType : Agent<EntityType, Include_Any> {
  public required Include_ContactCategory Include_ContactCategory { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(EntityType Input, QueryExtractorInputContext InputContext) {
    // The id is derived through EntityTypeId rather than taken directly from Input.Id.
    var Id = EntityTypeId(Input.Id);

    if (FlagOptions.IsEnabled(Include_ContactCategory, false))
      yield return new Frame<ContactCategoryPacket> {
        Original = {
          Id = Id,

          Subject = Input.Subject
        }
      }.Create();
  }
}
