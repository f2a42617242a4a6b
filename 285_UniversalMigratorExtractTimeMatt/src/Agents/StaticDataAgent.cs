/*
 * Emits a fixed set of packets that depend on no source rows: an internal contact frame, a matter
 * email-attachments frame, a default rate class, and a table of custom field definitions.
 * GetItemsAsync yields each item only when its include setting allows it. ConvertItemAsync passes
 * every item through unchanged, so the pipeline receives exactly what GetItemsAsync yields, in
 * that order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

/// <summary>
/// The input type is object because this agent yields packets of several different kinds from one
/// sequence.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any> {
    /// <summary>
    /// Each include setting is supplied at initialization and read only by this class and its
    /// subclasses; together they decide which fixed packets GetItemsAsync yields.
    /// </summary>
    [UsedImplicitly]
    required public Include_Contact Include_Contact { protected get; init; }

    [UsedImplicitly]
    required public Include_Matter Include_Matter { protected get; init; }

    [UsedImplicitly]
    required public Include_RateClass Include_RateClass { protected get; init; }

    [UsedImplicitly]
    required public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    [UsedImplicitly]
    required public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    [UsedImplicitly]
    required public Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { protected get; init; }

    [UsedImplicitly]
    required public Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Each item from GetItemsAsync is yielded once, as it is, and InputContext is ignored, because
    /// GetItemsAsync already builds every item.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync( object Input, QueryExtractorInputContext InputContext ) {
        yield return Input;
    }

    /// <summary>
    /// Yields in a fixed order: the contact frame, the matter frame, the rate class, then the
    /// custom field definitions in table order. Each group depends only on the include settings.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync( [EnumeratorCancellation] CancellationToken Token ) {
        if ( Include_Contact.IsEnabled() ) {
            yield return Contact.Internal.Frame();
        }

        if ( Include_Matter.IsEnabled() ) {
            yield return Matter.EmailAttachments.Frame();
        }

        if ( Include_RateClass.IsEnabled() ) {
            // The rate class takes its id and subject from the RateClassPackets default helpers
            // rather than from any source record.
            Frame<RateClassPacket> rateClass = new() {
                Original = {
                    Id      = RateClassPackets.DefaultId(),
                    Subject = RateClassPackets.DefaultSubject()
                }
            };
            yield return rateClass.Create();
        }

        // Note: The idea is to use Custom Field Templates created for prior runs,
        // not to create currently unused Custom Field Templates...
        (PacketStatus Status, string Parent, string Subject, string Kind)[] customFieldDefinitionInfos = [
            ( PacketStatus.AwaitsMatching, MigrationDbContextTables.MatterPacket      , CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine ),

            ( PacketStatus.Resolved      , MigrationDbContextTables.ContactPacket     , PcLaw_Contact_Id                   , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.ContactPacket     , PCLaw_Contact_ReferenceCode        , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.MatterPacket      , PcLaw_Matter_Id                    , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.MatterPacket      , PcLaw_Matter_ReferenceCode         , CustomFieldDefinitionPacketKind.TextLine ),

            ( PacketStatus.Resolved      , MigrationDbContextTables.TimeActivityPacket, PcLaw_Contact_Id                   , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.TimeActivityPacket, PCLaw_Contact_ReferenceCode        , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.TimeActivityPacket, PcLaw_Matter_Id                    , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.TimeActivityPacket, PcLaw_Matter_ReferenceCode         , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.TimeActivityPacket, PcLaw_Activity_Id                  , CustomFieldDefinitionPacketKind.TextLine ),

            ( PacketStatus.Resolved      , MigrationDbContextTables.ExpenseActivityPacket, PcLaw_Contact_Id                , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.ExpenseActivityPacket, PCLaw_Contact_ReferenceCode     , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.ExpenseActivityPacket, PcLaw_Matter_Id                 , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.ExpenseActivityPacket, PcLaw_Matter_ReferenceCode      , CustomFieldDefinitionPacketKind.TextLine ),
            ( PacketStatus.Resolved      , MigrationDbContextTables.ExpenseActivityPacket, PcLaw_Activity_Id               , CustomFieldDefinitionPacketKind.TextLine )
        ];

        // A row is kept when any of the four custom field definition settings includes its parent
        // table, so rows with the same parent are kept or dropped together. For example, if any
        // setting includes TimeActivityPacket, all five TimeActivityPacket rows are yielded.
        foreach ( var (Status, Parent, Subject, Kind) in customFieldDefinitionInfos ) {
            if ( Include_ContactCustomFieldDefinition.Includes_Parent( Parent ) ||
                 Include_MatterCustomFieldDefinition.Includes_Parent( Parent ) ||
                 Include_TimeActivityCustomFieldDefinition.Includes_Parent( Parent ) ||
                 Include_ExpenseActivityCustomFieldDefinition.Includes_Parent( Parent ) ) {
                // Id combines parent and subject, so one subject under different parents gives
                // separate definitions. PcLaw_Contact_Id appears under contacts, time activities
                // and expense activities, giving three. Only the MatterPacket
                // External_ReferenceCode row carries AwaitsMatching; every other row is Resolved.
                Frame<CustomFieldDefinitionPacket> customFieldDefinition = new() {
                    Original = {
                        Status      = Status,
                        Id          = Frame.AggregateId( Parent, Subject ),
                        Kind        = Kind,
                        Subject     = Subject,
                        Parent      = { Type = Parent },
                    }
                };
                yield return customFieldDefinition.Create();
            }
        }
    }
}
