/*
 * Turns one legacy person into a contact packet plus four custom field value packets, each part
 * gated by its own include. Gender and ethnicity IDs are resolved to their text through caches.
 * The entity cache decides whether the contact is active. Every custom field value takes the
 * contact as its parent and uses IDs built from the person id and the field definition name.
 */
namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class PersonAgent : Agent<Legacy.Person, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Caching.GenderCache GenderCache { protected get; init; }
    public required Caching.EthnicityCache EthnicityCache { protected get; init; }
    public required Caching.EntityCache Entities { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Person Input, QueryExtractorInputContext InputContext)
    {
        // A null person id becomes an empty string, so every ID below is still built from a
        // non-null value.
        var pId = Input.Id ?? string.Empty;
        var pt = Storage.MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // The expression reads as (Enabled ?? false) ? Active : Inactive. A person with no
            // entry in the entity cache, or with Enabled false, becomes Inactive.
            var status = Entities.ByIds[pId].FirstOrDefault()?.Enabled ?? false ? Storage.PacketStatus.Active : Storage.PacketStatus.Inactive;
            var c = new Storage.Frame<Storage.ContactPacket>()
            {
                Original =
                {
                    Status = status,
                    Id = pId,
                    Kind = Storage.ContactPacketKind.Custom,
                    ReferenceCode = Input.ReferenceCode,
                    FirstName = Input.FirstName,
                    LastName = Input.LastName,
                    Title = Input.Title,
                },
            }.Create();
            yield return c;
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Gender and ethnicity go in as the cached Subject text, not as the raw IDs. An ID the
            // cache does not hold gives an empty string.
            var genderString = GenderCache.ByIds[Input.SexId].FirstOrDefault()?.Subject ?? string.Empty;
            var ethnicityString = EthnicityCache.ByIds[Input.EthnicityId].FirstOrDefault()?.Subject ?? string.Empty;

            // One value packet is made per definition, four per person, even when a value is
            // empty. National insurance number and birth date pass through StringValue first.
            foreach (var (cfdId, str) in new[]
            {
                (Storage.CustomFieldDefinitionPacketNames.Gender, genderString ?? string.Empty),
                (Storage.CustomFieldDefinitionPacketNames.Ethnicity, ethnicityString ?? string.Empty),
                (Storage.CustomFieldDefinitionPacketNames.NationalInsuranceNumber, Storage.CustomFieldValuePacket.StringValue(Input.NationalInsuranceNumber)),
                (Storage.CustomFieldDefinitionPacketNames.Birth_Date, Storage.CustomFieldValuePacket.StringValue(Input.DateOfBirth)),
            })
            {
                // The value Id combines the contact table, the person id and the definition name,
                // so it is the same for the same person and field on every run. The definition Id
                // leaves out the person, so all persons point at one definition per name.
                var v = new Storage.Frame<Storage.CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(Storage.MigrationDbContextTables.ContactPacket, pId, cfdId),
                        Value = str,
                        Parent = Storage.PolymorphicIds.From(pId, pt),
                        CustomFieldDefinition =
                        {
                            Id = Storage.Frame.AggregateId(Storage.MigrationDbContextTables.ContactPacket, cfdId),
                        },
                    },
                }.CreateIfValid();
                yield return v;
            }
        }
    }
}
