/*
 * Builds a fixed set of records entirely from constants in code: one internal contact frame, the
 * standard and custom matter template frames, a list of contact and matter custom field
 * definitions, four general ledger categories and six rate classes. GetItemsAsync produces them
 * group by group, and each group is gated by one or two of the include properties set at
 * construction. ConvertItemAsync hands every generated item on unchanged, so the agent's output is
 * exactly what GetItemsAsync yields, in the same order.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;
namespace UniversalMigrator.Extract.LeapDesktop.Agents;
/// <summary>
/// The input type is object so that frames of several packet types can travel through one stream
/// and reach the passthrough converter as they are.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// The six include properties are required and init-only, so every construction must set all of
    /// them in an object initializer. Their getters are protected, so only this class and
    /// subclasses read them, and GetItemsAsync consults them to decide which groups to emit.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_GlCategory Include_GlCategory { protected get; init; }
    public required Include_RateClass Include_RateClass { protected get; init; }
    /// <summary>
    /// Yields its input exactly once and ignores InputContext, so each generated item produces one
    /// output item and keeps the runtime type GetItemsAsync gave it.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        {// Passthrough data
            var Ass = Input;
            yield return Ass;
        }
    }
    /// <summary>
    /// Emits groups in a set order: contact, matter templates, custom field definitions, general
    /// ledger categories, then rate classes. Each group is skipped entirely when its flag check
    /// fails.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // A single frame from Contact.Internal is emitted, and only when the contact include flag
        // is enabled.
        if (FlagOptions.IsEnabled(Include_Contact))
            yield return Contact.Internal.Frame();

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // Both template frames go into one typed array, so they are yielded in listed order,
            // standard before custom.
            Frame<MatterPacket>[] Matters =
            [
                Matter.StandardTemplates.Frame(),
                Matter.CustomTemplates.Frame(),
            ];
            foreach (var ass in Matters)
                yield return ass;
        }

        (string, string, string)[] StaticCustomFieldDefinitions = [
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Australia_BusinessNumber , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Australia_CompanyNumber  , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Bank_Account_Name        , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Bank_Account_Number      , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Bank_Account_Verified_At , CustomFieldDefinitionPacketKind.DateTime),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Bank_Account_Verified_By , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Bank_Bsb                 , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Birth_Country            , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Birth_Date               , CustomFieldDefinitionPacketKind.DateTime),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Birth_Place              , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Company_Type             , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Death_Date               , CustomFieldDefinitionPacketKind.DateTime),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Death_Place              , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Gender                   , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Language_Native          , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Marriage_Status          , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Nationality              , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Name_Maiden              , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Name_Previous            , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Occupation               , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Passport_Name            , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Passport_Number          , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    CustomFieldDefinitionPacketNames.Tax_Country              , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Billing_Note             , CustomFieldDefinitionPacketKind.TextArea),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Location                 , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Referral_Source          , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    StaticData.CustomFieldDefinitionNames.Contact.Australia_CompanyNumber_Type,
                                                                                                                    CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    StaticData.CustomFieldDefinitionNames.Contact.IrdNumber     , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    StaticData.CustomFieldDefinitionNames.Contact.MsdClientNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket,    StaticData.CustomFieldDefinitionNames.Contact.SpecialNeeds  , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Archive_Status           , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Archive_ReferenceCode    , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Archive_Date             , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Archive_Box              , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Archiver_Name            , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     CustomFieldDefinitionPacketNames.Destroyed_At             , CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket,     StaticData.CustomFieldDefinitionNames.Matter.BillingCategory,   MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket,     StaticData.CustomFieldDefinitionNames.Matter.Category,          MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket,     StaticData.CustomFieldDefinitionNames.Matter.MinimumTrustBalance,
                                                                                                                    CustomFieldDefinitionPacketKind.Number),
            (MigrationDbContextTables.MatterPacket,     StaticData.CustomFieldDefinitionNames.Matter.ReportingGroup,    MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket,     StaticData.CustomFieldDefinitionNames.Matter.Type,              MigrationDbContextTables.CustomFieldPresetPacket),
        ];
        // Each tuple holds a parent table name, a field name and a kind. Field names come either
        // from the shared packet name constants or from StaticData, and four matter entries use
        // the preset packet table name as their kind. This loop has no FlagOptions check. An entry
        // is emitted when either custom field definition include property accepts its parent table
        // through Includes_Parent. The Id is derived from the parent and name together through
        // GetStaticCustomFieldDefinitionId, and the name becomes the subject. The nested
        // initializer Original = { ... } sets members on the Frame's existing Original object
        // instead of assigning a new one, and Parent = { ... } does the same on that object's
        // Parent.
        foreach (var (Parent, Name, Kind) in StaticCustomFieldDefinitions)
            if ((Include_ContactCustomFieldDefinition.Includes_Parent(Parent)) ||
                (Include_MatterCustomFieldDefinition.Includes_Parent(Parent)))
                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id                      = GetStaticCustomFieldDefinitionId(Parent, Name),
                        Kind                    = Kind,
                        Subject                 = Name,
                        Parent =
                        {
                            Type               = Parent,
                        },
                    },
                }.Create();


        // General ledger categories are emitted only when their include flag is enabled, and then
        // all four are emitted together.
        if (FlagOptions.IsEnabled(Include_GlCategory))
        {
            // The four category names are yielded in this listed order.
            string[] GlCategories = [
                StaticData.GlCategoryNames.TrustAccounts,
                StaticData.GlCategoryNames.RetainedTrustFunds,
                StaticData.GlCategoryNames.InterestBearingAccounts,
                StaticData.GlCategoryNames.PaymentsAndDebtors,
            ];
            // The subject text doubles as the Id, so a category is identified by its name alone.
            // For example, the TrustAccounts entry gets both Id and Subject equal to
            // StaticData.GlCategoryNames.TrustAccounts.
            foreach (var Subject in GlCategories)
                yield return new Frame<GlCategoryPacket>()
                {
                    Original =
                    {
                        Id          = Subject,
                        Subject     = Subject,
                    },
                }.Create();
        }

        // The loop runs with a from 1 to 6 inclusive, so exactly six rate class frames are
        // produced. Id and Subject both come from RateClassPackets.IndexSubject for the same
        // index. For example, a = 1 gives both fields the value IndexSubject(1), and index 0 is
        // never requested.
        if (FlagOptions.IsEnabled(Include_RateClass))
            for (int a = 1; a <= 6; a++)
                yield return new Frame<RateClassPacket>()
                {
                    Original =
                    {
                        Id          = RateClassPackets.IndexSubject(a),
                        Subject     = RateClassPackets.IndexSubject(a),
                    },
                }.Create();
    }
}
