/*
 * Shared base for the extractor agents. It resolves account and contact references through the two
 * caches into prefixed ids. It turns custom field values into strings, filters and deduplicates
 * them, and converts custom field definitions into definition and preset frames.
 * GetCustomFieldValue relies on GetContactOrAccountId for contact-typed fields. Both public-facing
 * id overloads pass their ids, in the same order, to the out-parameter GetAccountOrContactId core.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Required at construction, but readable only by derived agents through the protected getter.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected static string Serialize<T>(T Content) => AgentHelpers.Serialize(Content);

    /// <summary>
    /// Picks one of two values from a.au depending on Is_Billed; the tm() branch is also the core
    /// resolver's starting default.
    /// </summary>
    protected static string GetInvoiceId(bool Is_Billed) =>
        Is_Billed ? a.au.tn() : a.au.tm();

    protected static string GetAccountId(string AccountId) => Frame.PrefixId(a.au.to(), AccountId);

    protected static string GetContactId(string ContactId) => Frame.PrefixId(a.au.tp(), ContactId);

    public static string GetCustomFieldValue(
        AccountCache Accounts,
        ContactCache Contacts,
        CustomFieldValueJson Value
    )
    {
        // Contact-typed fields hold a contact id that is rewritten to a resolved prefixed id; a
        // non-string value passes through unchanged.
        var Result = Value.GetValue();
        var Kind =
            Value.Custom_Field_Ref != null
            && Value.Custom_Field_Ref.Value_Type == CustomFieldType.Contact;

        if (Kind)
            if (Result is string ContactId)
                Result = GetContactOrAccountId(Accounts, Contacts, ContactId);

        string Output = CustomFieldValuePacket.StringValue(Result);

        // Drop-down values are combined with the field id, giving the same id shape as the presets
        // built in ConvertCustomFieldDefinitionPicklistItems when the definition id equals this
        // reference id.
        if (Value.Custom_Field_Ref != null && Value.Custom_Field_Ref.Value_Type == CustomFieldType.DropDownList)
            Output = Frame.AggregateId([Value.Custom_Field_Ref?.Id, Output]);

        return Output;
    }

    protected static string GetAccountOrContactId(
        AccountCache Accounts,
        ContactCache Contacts,
        string AccountId,
        string? ContactId = null
    )
    {
        return GetAccountOrContactId(
            Accounts,
            Contacts,
            AccountId,
            ContactId,
            out _,
            out var Account,
            out var Contact
        );
    }

    protected static string GetContactOrAccountId(
        AccountCache Accounts,
        ContactCache Contacts,
        string ContactId,
        string? AccountId = null
    )
    {
        // Uses the same core call and argument order as GetAccountOrContactId, so equal inputs
        // give equal results; only which id is required differs.
        return GetAccountOrContactId(
            Accounts,
            Contacts,
            AccountId,
            ContactId,
            out _,
            out var Account,
            out var Contact
        );
    }

    /// <summary>
    /// A null contact counts as empty; otherwise it is empty only when first, middle and last names
    /// are all blank.
    /// </summary>
    protected static bool IsEmpty(ContactJson? Input)
    {
        var Output = true;

        if (Input != null)
            Output =
                Input.First_Name.IsBlank() && Input.Middle_Name.IsBlank() && Input.Last_Name.IsBlank();

        return Output;
    }

    protected static string GetAccountOrContactId(
        AccountCache Accounts,
        ContactCache Contacts,
        string OriginalAccountId,
        string OriginalContactId,
        out object? Entity,
        out AccountJson? Account,
        out ContactJson? Contact
    )
    {
        var Output = a.au.tm();
        Entity = null;
        var AccountId = OriginalAccountId;
        var ContactId = OriginalContactId;

        // Each blank id is filled from the other cache: a contact's Account_Ref, or an account's
        // Primary_Contact. If both ids are blank, nothing is filled.
        if (AccountId.IsBlank())
            AccountId = Contacts.ById.TryGetValue(ContactId)?.Account_Ref?.Id;

        if (ContactId.IsBlank())
            ContactId = Accounts.ById.TryGetValue(AccountId)?.Primary_Contact?.Id;

        Account = Accounts.ById.TryGetValue(AccountId);
        Contact = Contacts.ById.TryGetValue(ContactId);

        // Prefers the contact. Example: contact c1 with no names whose account is a1 resolves to
        // the account a1 id instead.
        Entity = new object?[] { Contact, Account }.WhereIsNotNull().FirstOrDefault();

        if (Account is not null && Contact is not null && IsEmpty(Contact))
            Entity = Account;

        if (Entity is AccountJson Account1)
            Output = GetAccountId(Account1.Id);
        else if (Entity is ContactJson Contact1)
            Output = GetContactId(Contact1.Id);
        else
            Output = new[]
            {
                GetContactId(ContactId),
                GetContactId(OriginalContactId),
                GetAccountId(AccountId),
                GetAccountId(OriginalAccountId),
            }
            .WhereIsNotBlank()
            .ToList()
            .Coalesce();

        return Output;
    }

    /// <summary>
    /// Null input yields an empty list. Entries whose value is null are dropped. For each field id,
    /// the first entry is kept; OrderBy is stable, so with two entries for field 7 the earlier one
    /// wins. Entries without a field reference share one null-keyed group.
    /// </summary>
    protected static List<CustomFieldValueJson> GetCustomFieldValues(
        IEnumerable<CustomFieldValueJson> Input
    ) =>
        Input
        .EmptyIfNull()
        .OrderBy(x => x.Custom_Field_Ref?.Id)
        .Where(x => x.GetValue() != null)
        .GroupBy(x => x.Custom_Field_Ref?.Id)
        .Select(x => x.First())
        .ToList();

    protected static async IAsyncEnumerable<Frame> ConvertCustomFieldDefinition(
        CustomFieldDefinitionJson Input,
        string ParentType
    )
    {
        // Drop-down and contact fields take table names as their kind; unmapped types become
        // Unknown.
        string Kind = Input.Value_Type switch
        {
            CustomFieldType.TextBox => CustomFieldDefinitionPacketKind.TextLine,
            CustomFieldType.Date => CustomFieldDefinitionPacketKind.Date,
            CustomFieldType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
            CustomFieldType.Number => CustomFieldDefinitionPacketKind.Number,
            CustomFieldType.Currency => CustomFieldDefinitionPacketKind.Money,
            CustomFieldType.TextEditor => CustomFieldDefinitionPacketKind.HtmlArea,
            CustomFieldType.DropDownList => MigrationDbContextTables.CustomFieldPresetPacket,
            CustomFieldType.Checkbox => CustomFieldDefinitionPacketKind.CheckBox,
            CustomFieldType.Contact => MigrationDbContextTables.ContactPacket,
            _ => CustomFieldDefinitionPacketKind.Unknown,
        };

        // Yields exactly one frame and awaits nothing. A null label or tooltip falls back to
        // a.au.tm(), and the raw definition is kept as serialized source.
        yield return new Frame<CustomFieldDefinitionPacket>()
        {
            Original =
            {
                Id = Input.Id,
                Kind = Kind,
                Subject = Input.Label ?? a.au.tm(),
                Description = Input.Tooltip ?? a.au.tm(),
                Parent = { Type = ParentType },
            },
            Source = { Content = Serialize(Input) },
        }.Create();
    }

    protected static async IAsyncEnumerable<Frame> ConvertCustomFieldDefinitionPicklistItems(
        CustomFieldDefinitionJson Input
    )
    {
        // Items are split on commas and empty entries are dropped. Each item becomes a preset
        // whose id combines the definition id with the item text.
        var Items = Input.Dropdown_List_Values.Coalesce().SplitComma(
            StringSplitOptions.RemoveEmptyEntries
        );

        foreach (var Item in Items)
            yield return new Frame<CustomFieldPresetPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId([Input.Id, Item]),
                    Subject = Item,
                    CustomFieldDefinition = { Id = Input.Id },
                },
            }.Create();
    }
}
