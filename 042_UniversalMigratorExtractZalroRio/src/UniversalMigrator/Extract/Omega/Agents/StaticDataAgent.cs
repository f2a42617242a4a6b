/*
 * Emits a fixed set of static setup records: custom field definitions for matters, contacts and
 * document files, the contact-type presets, three contact bank-account field categories, the links
 * that place each bank-account field into its category, and an email document category. Nothing is
 * read from a source; GetItemsAsync builds every record from hard-coded tables, and each block
 * runs only when its own include option passes its check. Records that point at other records
 * rebuild the same ids with Frame.AggregateId from the same parts, so they match without a lookup.
 * ConvertItemAsync hands each item on unchanged.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

using LX = UniversalMigrator.Extract.ZalroRio.Agents.Agent<object, UniversalMigrator.Agents.Include_Any>;

namespace UniversalMigrator.Extract.Omega.Agents;

// The table names stand at the namespace, closer than the packet types the file imports, so a
// name that is both is read as the table name.
using static UniversalMigrator.Storage.MigrationDbContextTables;

/// <summary>
/// Derives from the same Agent&lt;object, Include_Any&gt; that the LX alias names, which is why the
/// constant field names below resolve both through LX and through the full generic name, and
/// unqualified as in CustomContact_Type.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// Each include option is required, so the object initializer that builds the agent must set
    /// all seven; the getters are protected, so only agent code reads them. This one gates the
    /// bank-account category records.
    /// </summary>
    public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }

    /// <summary>
    /// Gates the records that attach each bank-account field definition to its bank-account
    /// category.
    /// </summary>
    public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// One of three options checked together: the field definition block runs if this, the matter
    /// or the document-file option includes its parent type.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Gates the three contact-type preset values that hang off the CustomContact_Type definition.
    /// </summary>
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Gates the document category block at the end of GetItemsAsync.
    /// </summary>
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

    /// <summary>
    /// Pass-through: the items from GetItemsAsync are already finished frames, so each input is
    /// yielded once, as is.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }


    /// <summary>
    /// Yields frames in block order: definitions first, then presets, categories and participants,
    /// which reference definition and category ids, then the document category. Each block is
    /// skipped as a whole when its option check fails.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        (string Category, string Subject, string Kind)[] data =
        [
            // Matter

            (MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldPresetPacket),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_BillingMethod, CustomFieldPresetPacket),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_ArchiveCode, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Title_1, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Title_2, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Title_3, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Area_1, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Area_2, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Area_3, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Recovery_1, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Recovery_2, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_Recovery_3, CustomFieldDefinitionPacketKind.TextLine),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_IsFlatFee, CustomFieldDefinitionPacketKind.CheckBox),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_FlatFeeRate, CustomFieldDefinitionPacketKind.Number),
            (MatterPacket, Agent<object, Include_Any>.Custom_Matter_MaxBudget, CustomFieldDefinitionPacketKind.Money),

            (MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source, UserPacket),

			// Client

			(ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldPresetPacket),
            (ContactPacket, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount1_Account, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount2_Account, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount3_Account, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount1_BIC, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount2_BIC, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount3_BIC, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount1_Label, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount2_Label, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount3_Label, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount_Foreign_Account, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount_Foreign_Label, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount1_IBAN, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount2_IBAN, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_BankAccount3_IBAN, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Unknown_BCE, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Unknown_RCB, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Unknown_RCSCity, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_Type, CustomFieldPresetPacket),
            (ContactPacket, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, CustomFieldDefinitionPacketNames.Nationality, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, CustomFieldDefinitionPacketNames.Birth_Place, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
            (ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldPresetPacket),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Salutation, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Title_1, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Title_2, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Title_3, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Area_1, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Area_2, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Area_3, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Matter_Recovery_1, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Matter_Recovery_2, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Matter_Recovery_3, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_MinimumAmount, CustomFieldDefinitionPacketKind.Money),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_MaximumAmount, CustomFieldDefinitionPacketKind.Money),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_Quote, CustomFieldDefinitionPacketKind.Money),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_InterestRate, CustomFieldDefinitionPacketKind.Number),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_Rate, CustomFieldDefinitionPacketKind.Money),
            (ContactPacket, Agent<object, Include_Any>.CustomContact_CourtBox, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Agent<object, Include_Any>.Custom_Contact_Unknown_TVA, CustomFieldDefinitionPacketKind.TextLine),

			// Document

			(DocumentFilePacket, Agent<object, Include_Any>.CustomDocument_Status, CustomFieldDefinitionPacketKind.TextLine)
        ];


        // A single check decides for all rows: if any one of the three parents is included, every
        // definition row is yielded, matter and document rows as well as contact rows. Several
        // subjects appear under both matter and contact (Language_Native, Referral_Source, the
        // three Custom_Matter_Recovery fields); their ids still differ because the category is
        // part of the id.
        if (Include_ContactCustomFieldDefinition.Includes_Parent(ContactPacket) || Include_MatterCustomFieldDefinition.Includes_Parent(MatterPacket) || Include_DocumentFileCustomFieldDefinition.Includes_Parent(DocumentFilePacket))
        {
            // Kind holds either a CustomFieldDefinitionPacketKind value or a table name such as
            // CustomFieldPresetPacket or UserPacket, and is copied into the frame exactly as
            // given.
            foreach (var (Category, Subject, Kind) in data)
            {
                // The id is built from category and subject, e.g. (ContactPacket,
                // CustomContact_Type). The preset block below rebuilds this same id to link its
                // values back to this definition. Visibility is left at the enum's default value.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Category, Subject),
                        Kind = Kind,
                        Subject = Subject,
                        Visibility = default(CustomFieldDefinitionPacketVisibility),
                        Parent = { Type = Category }
                    }
                }.Create();
            }
        }


        // The options tuple's Type field is a definition id, not a packet type: every preset
        // points at the single contact definition whose subject is CustomContact_Type.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset))
        {
            (string Type, string Subject)[] options =
            {
                (Frame.AggregateId(ContactPacket, CustomContact_Type), $"{ClientType.Bank}"),
                (Frame.AggregateId(ContactPacket, CustomContact_Type), $"{ClientType.Corporation}"),
                (Frame.AggregateId(ContactPacket, CustomContact_Type), $"{ClientType.Person}")
            };

            // Each preset's own id folds the definition id together with the enum name. For
            // ClientType.Bank this gives AggregateId(AggregateId(ContactPacket,
            // CustomContact_Type), "Bank"), so the three ids stay distinct.
            foreach (var (Type, Subject) in options)
            {
                // Subject is the enum member's name from the interpolated string, so renaming a
                // ClientType member changes both the stored text and the preset id.
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Type, Subject),
                        Subject = Subject,
                        CustomFieldDefinition = { Id = Type }
                    }
                }.Create();
            }
        }


        // Builds one category per contact bank-account slot.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldCategory))
        {
            // Order goes into DisplayOrder, so slots 1 to 3 are listed in that order; the subjects
            // are the set names that the participant block below uses again.
            var categories = new (int Order, string Subject)[]
            {
                (1, LX.CustomSetContact_BankAccount1),
                (2, LX.CustomSetContact_BankAccount2),
                (3, LX.CustomSetContact_BankAccount3)
            };

            // Same value as the ContactPacket passed to AggregateId below; the category's parent
            // and its id prefix both name the contact type.
            var parent = ContactPacket;

            foreach (var (Order, Subject) in categories)
            {
                // The category id is AggregateId(ContactPacket, set name). Participants refer to
                // this category through Frame.PrefixId with the same two parts.
                yield return new Frame<CustomFieldCategoryPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactPacket, Subject),
                        DisplayOrder = Order,
                        Subject = Subject,
                        Parent = { Type = parent }
                    }
                }.Create();
            }
        }


        // Twelve links, four per slot: account, label, BIC and IBAN. Every subject here also has a
        // ContactPacket row in the definition table, so each participant id matches a definition
        // id built in the first block. The foreign-account fields have definitions but no category
        // link.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition))
        {
            (string Set, string Category, string Subject)[] participants =
            {
                (LX.CustomSetContact_BankAccount1, ContactPacket, LX.CustomContact_BankAccount1_Account),
                (LX.CustomSetContact_BankAccount1, ContactPacket, LX.CustomContact_BankAccount1_Label),
                (LX.CustomSetContact_BankAccount1, ContactPacket, LX.CustomContact_BankAccount1_BIC),
                (LX.CustomSetContact_BankAccount1, ContactPacket, LX.CustomContact_BankAccount1_IBAN),
                (LX.CustomSetContact_BankAccount2, ContactPacket, LX.CustomContact_BankAccount2_Account),
                (LX.CustomSetContact_BankAccount2, ContactPacket, LX.CustomContact_BankAccount2_Label),
                (LX.CustomSetContact_BankAccount2, ContactPacket, LX.CustomContact_BankAccount2_BIC),
                (LX.CustomSetContact_BankAccount2, ContactPacket, LX.CustomContact_BankAccount2_IBAN),
                (LX.CustomSetContact_BankAccount3, ContactPacket, LX.CustomContact_BankAccount3_Account),
                (LX.CustomSetContact_BankAccount3, ContactPacket, LX.CustomContact_BankAccount3_Label),
                (LX.CustomSetContact_BankAccount3, ContactPacket, LX.CustomContact_BankAccount3_BIC),
                (LX.CustomSetContact_BankAccount3, ContactPacket, LX.CustomContact_BankAccount3_IBAN)
            };

            // Category is always ContactPacket here; it is carried in each tuple so both ids below
            // are built from it.
            foreach (var (Set, Category, Subject) in participants)
            {
                // Computed once because it is needed twice: inside the link's own id and as the
                // participant's id.
                var definitionId = Frame.AggregateId(Category, Subject);

                // The link id combines the set name with the definition id, so the same field
                // placed in two sets would still get two ids. The participant type is the
                // definition table name, resolved through the static import of table names.
                yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Set, definitionId),
                        CustomFieldCategory = { Id = Frame.PrefixId(Category, Set) },
                        Participant = { Type = CustomFieldDefinitionPacket, Id = definitionId }
                    }
                }.Create();
            }
        }


        // The document category id is keyed under CategoryPacketNames.Email rather than under a
        // packet table name as the other records are.
        if (FlagOptions.IsEnabled(Include_DocumentCategory))
        {
            // An array of one, so more email document categories can be added to the list without
            // changing the loop.
            string[] subjects = [LX.DocumentCategoryEmails];

            foreach (var subject in subjects)
            {
                // The frame sets only an id and a subject; unlike the field categories, it gives
                // no parent or display order.
                yield return new Frame<DocumentCategoryPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CategoryPacketNames.Email, subject),
                        Subject = subject
                    }
                }.Create();
            }
        }
    }
}
