/*
 * Defines the shared base for agents that stream rows of one legacy row type, TData, out of the
 * legacy database. GetItemsAsync pulls TData rows through LegacyDb, and the number of items
 * handled at once is capped by the web-request concurrency value. Both required properties must be
 * set in the object initializer, and only derived agents can read them. The static helpers turn a
 * legacy custom field kind into a packet kind string and prefix raw category ids with packet
 * names.
 */
using System;
using System.Threading;
using System.Collections.Generic;



namespace UniversalMigrator.Extract.LorraVex;

using UniversalMigrator.Agents;
using Storage;
using Legacy;

using LegacyCustomFieldDefinitionKind = Legacy.CustomFieldDefinitionKind;



abstract class Agent<TData, TOptions> :
    QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Required and init-only, so construction fails to compile without it; the getter is
    /// protected, so only subclasses read it.
    /// </summary>
    public required LegacyDatabase LegacyDb
    {
        protected get;

        init;
    }



    /// <summary>
    /// Set once at construction like LegacyDb; nothing in this class reads it, so it is there for
    /// derived agents.
    /// </summary>
    public required Engine.Target_TimeZone_Resolved TargetTimeZone
    {
        protected get;
        
        init;
    }



    /// <summary>
    /// Every agent derived from this class is throttled by the same shared
    /// AgentConcurrency.WebRequests value.
    /// </summary>
    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }



    /// <summary>
    /// TData alone picks which legacy list is enumerated, and the token is passed through so
    /// cancellation reaches the legacy query.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(
        CancellationToken Token
        )
    {
        return LegacyDb.ListAsync<TData>(Token);
    }



    protected static string GetCustomFieldDefinitionPacketKind(
        LegacyCustomFieldDefinitionKind Input,
        long? MaxLength
        )
    {
        // State, Text and Contact all become TextLine; Picklist and ValueCode map to the preset
        // packet table name and User to the user packet table name; any other kind becomes
        // Unknown.
        string Output = Input switch
        {
            LegacyCustomFieldDefinitionKind.Boolean =>
                CustomFieldDefinitionPacketKind.CheckBox,


            LegacyCustomFieldDefinitionKind.Checkbox =>
                CustomFieldDefinitionPacketKind.CheckBox,


            LegacyCustomFieldDefinitionKind.Date =>
                CustomFieldDefinitionPacketKind.Date,


            LegacyCustomFieldDefinitionKind.Money =>
                CustomFieldDefinitionPacketKind.Money,


            LegacyCustomFieldDefinitionKind.Number =>
                CustomFieldDefinitionPacketKind.Number,


            LegacyCustomFieldDefinitionKind.Picklist or
            LegacyCustomFieldDefinitionKind.ValueCode =>
                MigrationDbContextTables.CustomFieldPresetPacket,


            LegacyCustomFieldDefinitionKind.State =>
                CustomFieldDefinitionPacketKind.TextLine,


            LegacyCustomFieldDefinitionKind.Text =>
                CustomFieldDefinitionPacketKind.TextLine,


            LegacyCustomFieldDefinitionKind.Time =>
                CustomFieldDefinitionPacketKind.Time,

                
            LegacyCustomFieldDefinitionKind.User =>
                MigrationDbContextTables.UserPacket,


            LegacyCustomFieldDefinitionKind.Contact =>
                CustomFieldDefinitionPacketKind.TextLine,

                
            _ =>
                CustomFieldDefinitionPacketKind.Unknown
        };


        // A null MaxLength compares false, so the TextLine is kept; only a length strictly above
        // TextLine_MaxLength becomes TextArea, and a length equal to it stays TextLine.
        if ((Output == CustomFieldDefinitionPacketKind.TextLine) &&
            (MaxLength > CustomFieldDefinitionPacketKind.TextLine_MaxLength))
        {
            // Valravik does not have a "TextArea" therefore the suggested type 
            // based on length

            Output = CustomFieldDefinitionPacketKind.TextArea;
        }


        return Output;
    }



    /// <summary>
    /// Uses the participant category packet name, while the next helper uses the participant packet
    /// name, so the two prefix the same raw Id differently.
    /// </summary>
    protected static string GetMatterCategoryId(string Id)
    {
        return Frame.PrefixId(
            MigrationDbContextTables.MatterParticipantCategoryPacket,
            Id
        );
    }



    protected static string GetMatterCategoryParticipantId(string Id)
    {
        return Frame.PrefixId(
            MigrationDbContextTables.MatterParticipantPacket,
            Id
        );
    }
}
