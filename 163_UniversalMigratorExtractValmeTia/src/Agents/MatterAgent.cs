/*
 * Turns each legacy matter into a matter packet and a set of custom field value packets, and each
 * group is emitted only when its own include option is enabled. Lookups go through caches keyed by
 * legacy id. The first client found for the matter becomes the client contact, the stage subject
 * decides the packet status, and the location subject becomes a field value. Dates are passed
 * through the target time zone before they are stored.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
  public required Include_Matter Include_Matter { protected get; init; }

  public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

  public required LocationCache Locations { protected get; init; }

  public required MatterClientCache_ByMatterId RelatedContacts { protected get; init; }

  public required MatterStageCache MatterStages { protected get; init; }

  public required RiskAssessmentLevelCache RiskAssessmentLevels { protected get; init; }

  public required PersonCache Persons { protected get; init; }

  public required CompanyCache Companies { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
  {
    var id = Input.Id;
    // The aggregate ids and the parent link below both use this table, so every field value is
    // keyed and attached under the matter packet.
    var type = MigrationDbContextTables.MatterPacket;

    if (Include_Matter.IsEnabled())
    {
      // Only the first cached client is used. A matter with no client found falls to the type's
      // default.
      var contactId = RelatedContacts.ByIds[Input.Id].FirstOrDefault()?.ContactId ?? default!;

      // Stage names are compared in upper case, so matching ignores case. "LIVE" maps to Enabled,
      // "INACTIVE" maps to Disabled, and any unlisted or missing stage falls to Enabled.
      PacketStatus status =
        (MatterStages.ByIds[Input.MatterStatusId].FirstOrDefault()?.Subject ?? default!)?.ToUpperInvariant() switch
        {
          "ADVICE" => PacketStatus.Draft,
          "CLOSED" => PacketStatus.Archived,
          "INACTIVE" => PacketStatus.Disabled,
          "LIVE" => PacketStatus.Enabled,
          _ => PacketStatus.Enabled,
        };

      yield return new Frame<MatterPacket>
      {
        Original = new()
        {
          Status = status,
          Id = id,
          ReferenceCode = Input.ReferenceCode,
          Subject = Input.Description,
          Date_Closed = Input.DateClosed?.WithTimeZone(TargetTimeZone.Value),
          Date_Opened = Input.DateOpened.WithTimeZone(TargetTimeZone.Value),
          ClientContact = { Id = contactId },
          MatterStage = { Id = Input.MatterStatusId },
          PracticeArea = { Id = Input.PracticeAreaId }
        }
      }
      .Create();
    }

    if (Include_MatterCustomFieldValue.IsEnabled())
    {
      // Match the value against the cache or just use a default value
      var location = this.Locations.ByIds[Input.LocationId].FirstOrDefault()?.Subject ?? default!;

      var custom_fields = new[]
      {
        #region Common

        (CustomFieldDefinitionPacketNames.Referral_Source, Input.ReferralSourceId),
        (CustomFieldDefinitionPacketNames.Location, location),
        (CustomField_DateArchived, CustomFieldValuePacket.StringValue(Input.DateArchived.WithTimeZone(TargetTimeZone.Value))),
        (CustomField_DateToDestroy, CustomFieldValuePacket.StringValue(Input.DateToDestroy.WithTimeZone(TargetTimeZone.Value))),
        (CustomField_DateDestroyed, CustomFieldValuePacket.StringValue(Input.DateDestroyed.WithTimeZone(TargetTimeZone.Value))),
        (CustomFieldDefinitionPacketNames.Archive_Location, Input.ArchiveLocation),
        (CustomField_AlternateReference, Input.AlternateReference),
        (CustomField_ReviewPeriod, CustomFieldValuePacket.StringValue(Input.ReviewPeriod)),
        (CustomField_RiskAssessmentLevel, Input.RiskAssessmentId)

        #endregion
      };

      // Each value's Id combines the matter table, the matter id and the field key, so a matter
      // holds one value per field. The definition Id combines only the table and the key, so it is
      // the same for every matter. Values are created with CreateIfValid, while the matter packet
      // uses Create.
      foreach (var (key, source) in custom_fields)
      {
        yield return new Frame<CustomFieldValuePacket>
        {
          Original = new()
          {
            Id = Frame.AggregateId(type, id, key),
            Value = source,
            Parent = PolymorphicIds.From(id, type),
            CustomFieldDefinition = { Id = Frame.AggregateId(type, key) }
          }
        }
        .CreateIfValid();
      }
    }
  }
}
