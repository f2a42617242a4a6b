/*
 * Turns each legacy property value into at most one custom field preset frame tied to the
 * definition of its property. ConvertItemAsync looks up the owning property in the injected
 * PropertyCache, drops values of internal properties, and yields a preset only when one of the
 * four preset include filters accepts the property's parent type. Because the parent type comes
 * from the cached property, how a value is filtered depends on what the cache holds.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class PropertyValueAgent
     : Agent<Legacy.PropertyValue, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }
    public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }
    /// <summary>
    /// Keyed by legacy property id and read only through ById.TryGetValue.
    /// </summary>
    public required PropertyCache Properties { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PropertyValue Input, QueryExtractorInputContext InputContext)
    {
        //Primary Key:
        /*1*/
        string Id = AgentExtensions.GetPropertyValueId(Input.Id);                        

        /*1*/
        string CustomFieldDefinitionId = AgentExtensions.GetPropertyId(Input.PropertyId);         

        // This can be null when the property is not cached. In that case the internal check below
        // does not skip the value, and GetParentType receives null.
        var Property = Properties.ById.TryGetValue(Input.PropertyId);

        if (Property?.PropertyType is PropertyType.InternalProperty)
        {            
            yield break;
        }

        /*2*/        
        //Is Included:
        string Parent_Type = GetParentType(Property?.PropertyType);

        // Tested against the preset include filters, which are separate from the definition
        // filters PropertyAgent checks.
        if (
                !(
                     Include_ContactCustomFieldPreset.Includes_Parent(Parent_Type)
                  || Include_MatterCustomFieldPreset.Includes_Parent(Parent_Type)
                  || Include_UserCustomFieldPreset.Includes_Parent(Parent_Type)
                  || Include_DocumentFileCustomFieldPreset.Includes_Parent(Parent_Type)
                 )
            ) 
            yield break;

        // Only the definition id links the preset to its field. Timestamps and user ids are
        // converted the same way as in PropertyAgent.
        yield return new Frame<Storage.CustomFieldPresetPacket>()
        {
            Original = new()
            {
                Id = Id,

                Subject = Input.Subject,
                Description = Input.Description,

                CustomFieldDefinition =
                {
                    Id = CustomFieldDefinitionId
                },

                Created =
                {
                    At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName))
                },

                Updated =
                {
                    At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                    By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName))
                }
            }        
        }.Create();
    }        
}
