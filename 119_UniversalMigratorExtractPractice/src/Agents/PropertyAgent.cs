/*
 * Turns each legacy property record into at most one custom field definition frame.
 * ConvertItemAsync drops internal properties, works out a parent type and a field kind from the
 * record, and yields nothing unless one of the four include filters (contact, matter, user,
 * document file) accepts that parent type. The filters are required init properties, so they must
 * all be set when the agent is created.
 */
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class PropertyAgent
     : Agent<Extract.PracticeEvolve.Legacy.Property, Include_Any>
{
    /// <summary>
    /// Each filter is asked only through Includes_Parent, and a property passes when any one of
    /// them accepts its parent type.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }          

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Extract.PracticeEvolve.Legacy.Property Input, QueryExtractorInputContext InputContext)
    {
                        
        //Primary Key:
        /*1*/
        string Id = AgentExtensions.GetPropertyId(Input.Id);

        /*1*/
        if (Input.PropertyType is PropertyType.InternalProperty)
        {                
            // Internal properties never become definitions, and PropertyValueAgent drops values of
            // internal properties through the same check.
            yield break;
        }

        /*2*/   
        //Is Included:
        string Parent_Type = GetParentType(Input.PropertyType);

        // Maps the legacy data type to a packet kind. Any other type falls through to its enum
        // name as text, so a member named Foo would become the kind "Foo".
        string Kind = (Input.DataType switch
        {
            PropertyDataType.Text => CustomFieldDefinitionPacketKind.TextLine,
            PropertyDataType.Long => CustomFieldDefinitionPacketKind.Integer,
            PropertyDataType.Decimal => CustomFieldDefinitionPacketKind.Number,
            PropertyDataType.Date => CustomFieldDefinitionPacketKind.Date,
            PropertyDataType.Time => CustomFieldDefinitionPacketKind.Time,
            PropertyDataType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
            PropertyDataType.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
                                  _ => $"{Input.DataType}"
        });

        // Text properties flagged as picklists take their kind from
        // MigrationDbContextTables.CustomFieldPresetPacket instead of TextLine. Their options are
        // emitted separately as presets by PropertyValueAgent.
        if (Kind == CustomFieldDefinitionPacketKind.TextLine && Input.IsPicklist)
            Kind = MigrationDbContextTables.CustomFieldPresetPacket;

        // Kind is worked out before this test but is used only when a filter accepts the parent
        // type. If all four reject it, the property yields nothing.
        if (
                !(    
                     Include_ContactCustomFieldDefinition.Includes_Parent(Parent_Type)
                  || Include_MatterCustomFieldDefinition.Includes_Parent(Parent_Type)
                  || Include_UserCustomFieldDefinition.Includes_Parent(Parent_Type)
                  || Include_DocumentFileCustomFieldDefinition.Includes_Parent(Parent_Type)
                 )
            ) 
            yield break;

        // The Id comes from GetPropertyId on the legacy id. This is the same key
        // PropertyValueAgent builds from PropertyId, so presets link back to this definition. Both
        // timestamps are moved to the target time zone, and user names are resolved to user ids.
        yield return new Frame<Storage.CustomFieldDefinitionPacket>()
        {
            Original = new()
            {
                Id = Id,
                Kind = Kind,

                Subject = Input.Subject,
                Description = Input.Description,

                Parent =
                {
                    Type = Parent_Type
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
