/*
 * Maps each cached person into up to four kinds of packets, each kind behind its own include flag:
 * a person contact, per-field custom values, a matter, and notes attached to that matter. All
 * packets hang off one Id, so the contact, its custom values, the matter that names it as client,
 * and the notes link together. Notes also pull in entries from ContactCache_ByEntityId for the
 * same person Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
    using X = Include_Any;

    internal class PersonAgent : Agent<Person, X>
    {
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required PersonCache Cache { protected get; init; }
        public required ContactCache_ByEntityId ContactCache_ByEntityId { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Person Input, QueryExtractorInputContext InputContext)
        {
            // A missing Id gets a fresh GUID, so that person's packets link only within this one
            // conversion.
            var MyId = Input.Id ?? Guid.NewGuid().ToString();

            var Table_ContactPacket = MigrationDbContextTables.ContactPacket;

            if(Include_Contact.IsEnabled())
            {
                // Blank name parts are dropped before joining, e.g. "Ann", "", "Lee" gives "Ann
                // Lee".
                var FullName = new[]
                {
                    Input.Name_First,
                    Input.Name_Middle,
                    Input.Name_Last,
                }
                .WhereIsNotBlank()
                .JoinSpace();

                // Inactive persons are still emitted but marked Hidden rather than skipped.
                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Hidden,

                        Id = MyId,
                        Kind = ContactPacketKind.Person,

                        FullName = FullName,

                        Prefix = Input.Name_Prefix,
                        FirstName = Input.Name_First,
                        MiddleName = Input.Name_Middle,
                        LastName = Input.Name_Last,
                        Suffix = Input.Name_Suffix
                    }
                }.WithMeta(Input,MetaResolver).Create();
            }

            if(Include_ContactCustomFieldValue.IsEnabled())
            {
                // Pairs each custom field definition name with its value; dates pass through
                // CustomFieldValuePacket.StringValue, gender and language through their Id
                // lookups, and the rest go in as raw text.
                var ValueValues = new[]
                {
                    (CustomFieldDefinitionPacketNames.Marriage_Date,               CustomFieldValuePacket.StringValue(Input.Anniversary)),
                    (CustomFieldDefinitionPacketNames.Birth_Date,                  CustomFieldValuePacket.StringValue(Input.Birth_Date) ),
                    (CustomFieldDefinitionPacketNames.Gender,                      GetGenderId(Input.Gender)          ),
                    (CustomFieldDefinitionPacketNames.Hobbies,                     Input.Hobbies                      ),
                    (CustomFieldDefinitionPacketNames.Language_Native,             GetLanguageId(Input.Language)      ),
                    (CustomFieldDefinitionPacketNames.Name_Nickname,               Input.Name_Nickname                ),
                    (CustomFieldDefinitionPacketNames.SocialSecurityNumber,        Input.SSN                          ),
                };

                foreach(var (Definition,Value) in ValueValues)
                {
                    // The value Id combines person and definition, giving one value per field per
                    // person; the definition Id pairs the contact table with the name, matching
                    // the presets LanguagePicklistAgent emits.
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MyId, Definition),
                            Value = Value,
                            Parent = PolymorphicIds.From(MyId, Table_ContactPacket),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(Table_ContactPacket, Definition)
                            }
                        }
                    }.CreateIfValid();
                }
            }

            if(Include_Matter.IsEnabled())
            {
                var Subject = new[]
                {
                    Input.Name_First,
                    Input.Name_Middle,
                    Input.Name_Last,
                }
                .WhereIsNotBlank()
                .JoinSpace();

                // The matter reuses the person Id as its own Id, reference code and client contact
                // Id, so it points back at the contact created above.
                yield return new Frame<MatterPacket>
                {
                    Original =
                    {
                        Status =  Input.IsActive ? PacketStatus.Active : PacketStatus.Hidden,

                        Id = MyId,
                        ReferenceCode = MyId,

                        Subject = Subject,

                        ClientContact =
                        {
                            Id = MyId
                        }
                    }
                }
                .WithMeta(Input,MetaResolver)
                .Create();
            }

            if(Include_MatterNote.IsEnabled())
            {
                // The first entry is the person's own notes under MyId; the second adds one tuple
                // per ContactCache_ByEntityId entry for this person, each Id aggregated from MyId
                // and the entry's Id so notes stay distinct. Every note is parented to the matter,
                // not the contact.
                foreach(var (Id,Description) in new List<(string,string)>()
                {
                    {(MyId,Input.Notes)},
                    ContactCache_ByEntityId.ByIds[Input.Id].Select(x => (Frame.AggregateId(MyId,x.Id),x.Notes))
                })

                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = Id,
                        Description = TextMember.FromText(Description),
                        Parent = PolymorphicIds.From(MyId, MigrationDbContextTables.MatterPacket)
                    }
                }
                .WithMeta(Input,MetaResolver)
                .CreateIfValid();
            }
        }

        /// <summary>
        /// Items come straight from the shared PersonCache, the same source LanguagePicklistAgent
        /// reads languages from.
        /// </summary>
        protected override IAsyncEnumerable<Person> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
