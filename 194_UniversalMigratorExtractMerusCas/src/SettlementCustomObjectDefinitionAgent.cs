/*
 * Emits the settlement custom-object schema as a stream of frames: one object definition, then a
 * field definition and that field's picklist presets for each row of a fixed field table. Three
 * include switches gate each frame kind on its own, but field and preset ids are always derived,
 * so presets still point at their definition id when definition frames are turned off. For each
 * field, its definition frame comes before its presets. ConvertItemAsync passes items through
 * unchanged, so all the content here is built in GetItemsAsync.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.SettlementCustomFields;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class SettlementCustomObjectDefinitionAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// These three switches are checked on their own, so any mix of definition, field and preset
    /// frames can be produced.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }

    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }

    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Yields its input as the only item, unchanged.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return Input;
    }

    /// <summary>
    /// Builds all output from constants and static data, without reading from the API; the
    /// cancellation token is not consulted.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        var CustomObjectType = CustomObjectDefinitions.CustomObjectType_Settlement;

        if (Include_CustomObjectDefinition.IsEnabled())
        {
            // Both Id and Subject are set to the settlement type constant, which is also the
            // prefix for every field and preset id below.
            var Frame = new Frame<CustomObjectDefinitionPacket>
            {
                Original =
                {
                    Id = CustomObjectType,
                    Subject = CustomObjectType,
                },
            }.Create();

            yield return Frame;
        }

        // Each row is (category, subject, field kind, picklist). There are 19 rows: 16 in
        // "Identification" and 3 in "Funds". The picklist is null unless a static Data array
        // supplies presets; an EnhancedText row can still have none, as "SEP Community Impacted
        // Details" shows.
        var SettlementCustomFields = ImmutableArray.Create
        (
            ("Identification", "Fee Complaint", "EnhancedText", SettlementFeeComplaintCustomFields.Data),
            ("Identification", "Conflict of Interest", "EnhancedText", SettlementConflictOfInterestCustomFields.Data),
            ("Identification", "Screening Committee review date", "Date", default(ImmutableArray<(long, string)>?)),
            ("Identification", "Government County District", "EnhancedText", SettlementGovernmentCountyDistrictCustomFields.Data),
            ("Identification", "Case Type Details", "EnhancedText", SettlementCaseTypeDetailsCustomFields.Data),
            ("Identification", "Screening Committee review decision", "EnhancedText", SettlementScreeningCommitteeReviewDecisionCustomFields.Data),
            ("Identification", "Request for Prosecutor Referral  date", "Date", default(ImmutableArray<(long, string)>?)),
            ("Identification", "Facility/Site Level", "EnhancedText", SettlementFacilitySiteLevelCustomFields.Data),
            ("Identification", "SEP - Community Impacted", "Boolean", default(ImmutableArray<(long, string)>?)),
            ("Identification", "SEP Community Impacted Details", "EnhancedText", default(ImmutableArray<(long, string)>?)),
            ("Identification", "Estimated Settlement Amount", "Currency", default(ImmutableArray<(long, string)>?)),
            ("Identification", "Potentially Liable Parties Name(s)", "Text", default(ImmutableArray<(long, string)>?)),
            ("Identification", "EPA Region with Primary Jurisdiction", "SingleListBox", SettlementEpaRegionWithPrimaryJurisdictionCustomFields.Data),
            ("Identification", "Lead Attourney", "Text", default(ImmutableArray<(long, string)>?)),
            ("Identification", "Under State Civil Penalty Law", "Boolean", default(ImmutableArray<(long, string)>?)),
            ("Identification", "State Delegated Air Programs", "EnhancedText", SettlementStateDelegatedAirProgramsCustomFields.Data),
            ("Funds", "Investigative Oversight Amount", "Currency", default(ImmutableArray<(long, string)>?)),
            ("Funds", "Estimated Cost Recovery", "Currency", default(ImmutableArray<(long, string)>?)),
            ("Funds", "Estimated Federal Penalty Amount", "Currency", default(ImmutableArray<(long, string)>?))
        );

        string Category;
        string Subject;
        string CustomFieldType;
        ImmutableArray<(long, string)>? SettlementCustomFieldPicklistItems;

        foreach (var (_Category, _Subject, _CustomFieldType, _SettlementCustomFieldPicklistItems) in SettlementCustomFields)
        {
            Category = _Category;
            Subject = _Subject;
            CustomFieldType = _CustomFieldType;
            SettlementCustomFieldPicklistItems = _SettlementCustomFieldPicklistItems;

            // The id is built from the settlement type plus the subject text, and the name from
            // the subject alone, so editing a subject string changes both. They are computed
            // before the include checks because the preset frames need the id as well.
            var SettlementCustomFieldDefinitinionId = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionId(CustomObjectType, Subject);
            var SettlementCustomFieldDefinitinionName = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionName(Subject);

            // The row's category is carried as Parent.Type, which groups the field under
            // "Identification" or "Funds".
            if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
            {
                var Frame = new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = SettlementCustomFieldDefinitinionId,
                        Kind = CustomFieldType,
                        Subject = SettlementCustomFieldDefinitinionName,
                        Parent =
                        {
                            Type = Category,
                        },
                    },
                }.Create();

                yield return Frame;
            }

            if (Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                // Null picklists go through EmptyIfNull before enumeration. WithIndexes pairs each
                // item with its position, so the order of the Data array becomes DisplayOrder.
                foreach (var (CustomFieldPresetIndex, (CustomFieldPresetItemId, CustomFieldPresetItemName)) in
                    SettlementCustomFieldPicklistItems.EmptyIfNull().WithIndexes())
                {
                    var Frame = new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = CustomObjectDefinitions.GetCustomObjectCustomFieldPicklistId(CustomObjectType, Subject, CustomFieldPresetItemId),
                            DisplayOrder = CustomFieldPresetIndex,
                            Subject = CustomFieldPresetItemName,
                            CustomFieldDefinition =
                            {
                                Id = SettlementCustomFieldDefinitinionId,
                            },
                        },
                    }.Create();

                    yield return Frame;
                }
            }
        }
    }
}
