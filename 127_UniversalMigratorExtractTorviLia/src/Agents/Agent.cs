/*
 * Shared base for the TorviLia extract agents. Each agent streams every row of its data type from
 * the legacy database and maps it, using the helpers here to build string keys for related
 * records. The required init properties supply the legacy database, the target time zone and a
 * username cache, and they are set when the agent is created. Most Get...Id helpers follow one
 * pattern: a tuple overload unpacks into a flat overload, which returns an empty string when the
 * key parts are blank and otherwise joins a type tag and the parts through Frame.AggregateId.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Abstract base agent that takes no extra arguments; subclasses supply the row mapping and reuse
/// the key helpers and field names below.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    public required LegacyDatabase LegacyDb { protected get; init; }

    /// <summary>
    /// Read by GetUserIdByUsername to turn legacy usernames into target user ids.
    /// </summary>
    public required UsernameCache_ByUsername UsernameCache { protected get; init; }


    /// <summary>
    /// Role names for attorneys that agents can assign to a matter or user.
    /// </summary>
    public string AttorneyRole_Billing { get; } = "Billing";
    public string AttorneyRole_Reporting { get; } = "Reporting";
    public string AttorneyRole_Other { get; } = "Other";

    /// <summary>
    /// Custom field keys are written as "Entity:Field", with User or Contact as the entity part.
    /// </summary>
    public string Custom_User_Date_Hired { get; } = "User:Hire_Date";
    public string Custom_User_DateOfTermination { get; } = "User:Employee_Departure_Date";
    public string Custom_User_DateOfGraduation { get; } = "User:Graduation_Date";
    public string Custom_User_Information_1 { get; } = "User:Information_1";
    public string Custom_User_Information_2 { get; } = "User:Information_2";
    public string Custom_User_Information_3 { get; } = "User:Information_3";
    public string Custom_User_Information_4 { get; } = "User:Information_4";
    public string Custom_User_Information_5 { get; } = "User:Information_5";
    public string Custom_Contact_Is1099 { get; } = "Contact:Is_1099";
    public string Custom_Contact_MailingList { get; } = "Contact:Mailing_List";

    /// <summary>
    /// Matter field keys use the same MatterCustomFieldDefinitionName prefix that
    /// GetMatterCustomFieldDefinitionId and GetMatterCustomFieldValueId put in their ids.
    /// </summary>
    public string CustomMatter_Phone { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Phone";
    public string CustomMatter_Fax { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Fax";
    public string CustomMatter_Phone_International { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Phone_International";
    public string CustomMatter_LastBilledDate { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Last_Billed_Date";
    public string CustomMatter_LastReceiptsDate { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Last_Receipts_Date";
    public string CustomMatter_RateReviewDate { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Rate_Review_Date";
    public string CustomMatter_UnknownDate { get; } = $"{CustomOptionDefinitions.MatterCustomFieldDefinitionName}:Unknown_Date";

    /// <summary>
    /// Fixed placeholder id that agents can use when an invoice number cannot be resolved.
    /// </summary>
    protected static string UnknownInvoiceId
    {
        get => "Unknown";
    }

    /// <summary>
    /// Reads the whole table for TData with no filter and streams it lazily; the cancellation token
    /// is passed straight through.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
        LegacyDb.ListAsync<TData>(Token);
    
    protected string GetUserIdByUsername(string? Username)
    {
        var Result = "";
        
        // The username is upper-cased with the invariant culture before the lookup. If several
        // cached users share that key, the first one is used.
        var SPUser = UsernameCache.ByIds[Username?.ToUpperInvariant()].FirstOrDefault();
        if (SPUser != null)
        {
            // An unknown username leaves Result empty, so callers get "" rather than null.
            Result = SPUser.Id;
        }

        return Result;
    }

    /// <summary>
    /// The tuple overloads here and below only unpack their parts into the flat overload, so both
    /// forms give the same id.
    /// </summary>
    protected static string GetContactClientPostalMailingListAgentId((string Part1, string Part2, long Part3, string Part4, long Part5, string Part6) Id) => GetContactClientPostalMailingListAgentId(Id.Part1, Id.Part2, Id.Part3, Id.Part4, Id.Part5, Id.Part6);

    protected static string GetContactClientPostalMailingListAgentId(string Part1, string Part2, long Part3, string Part4, long Part5, string Part6)
    {
        var Result = "";
        
        // The id is empty only when every part is blank. This id, like GetMatterId,
        // GetActivityTimeId and GetTextSnippedId, has no type tag in front.
        if(Part1.IsNotBlank() || Part2.IsNotBlank() || $"{Part3}".IsNotBlank() || Part4.IsNotBlank() || $"{Part5}".IsNotBlank() || Part6.IsNotBlank())
        {
            Result = Frame.AggregateId(Part1, Part2, $"{Part3}", Part4, $"{Part5}", Part6);
        }

        return Result;
    }

    protected static string GetContactPostalId((string Part1, string Part2, long Part3, long Part4, string Part5) Id) => GetContactPostalId(Id.Part1, Id.Part2, Id.Part3, Id.Part4, Id.Part5);

    protected static string GetContactPostalId(string Part1, string Part2, long Part3, long Part4, string Part5)
    {
        var Result = "";
        
        if(Part1.IsNotBlank() || Part2.IsNotBlank() || $"{Part3}".IsNotBlank() || $"{Part4}".IsNotBlank() || Part5.IsNotBlank())
        {
            // Types.Postal leads the id, which keeps it apart from client and address ids built
            // from similar parts.
            Result = Frame.AggregateId(Types.Postal, Part1, Part2, $"{Part3}", $"{Part4}", Part5);
        }

        return Result;
    }

    protected static string GetContactClientId((string Part1, string Part2) Id) => GetContactClientId(Id.Part1, Id.Part2);

    protected static string GetContactClientId(string Part1, string Part2)
    {
        var Result = "";
        
        if(Part1.IsNotBlank() || Part2.IsNotBlank())
        {
            // The Client tag is the first segment, followed by both parts in order.
            Result = Frame.AggregateId(Types.Client, Part1, Part2);
        }

        return Result;
    }

    protected static string GetContactPostalAddressId((long Part1, string Part2) Id) => GetContactPostalAddressId(Id.Part1, Id.Part2);

    protected static string GetContactPostalAddressId(long Part1, string Part2)
    {
        var Result = "";
        
        if($"{Part1}".IsNotBlank() || Part2.IsNotBlank())
        {
            // The number is formatted as text before the blank check and the join.
            Result = Frame.AggregateId(Types.PostalAddress, $"{Part1}", Part2);
        }

        return Result;
    }

    /// <summary>
    /// Has no blank check and no type tag, so all-blank parts still go to AggregateId. GetInvoiceId
    /// builds on this.
    /// </summary>
    protected static string GetMatterId((string Part1, string Part2, string Part3) Id) => Frame.AggregateId(Id.Part1, Id.Part2, Id.Part3);

    /// <summary>
    /// Vendor ids come from a single id with a type prefix rather than from joined parts.
    /// </summary>
    protected static string GetContactVendorId(string Id) => Frame.PrefixId(Types.Vendor, Id);

    protected static string GetStandardOptionDefinitionId((string? Part1, string? Part2, string? Part3)? Input) => 
        GetStandardOptionDefinitionId(Input?.Part1, Input?.Part2, Input?.Part3);

    protected static string GetStandardOptionDefinitionId(string? Part1, string? Part2, string? Part3)
    {
        var Result = "";
        
        if(Part1.IsNotBlank() || Part2.IsNotBlank() || Part3.IsNotBlank())
        {
            Result = Frame.AggregateId(Types.StandardOptionDefinition, Part1, Part2, Part3);
        }

        return Result;
    }

    protected static string GetActivityTimeId((long? Part1, long? Part2, string? Part3) ActivityId) => GetActivityTimeId(ActivityId.Part1, ActivityId.Part2, ActivityId.Part3);

    protected static string GetActivityTimeId(long? Part1, long? Part2, string? Part3)
    {
        var Result = "";
        
        // A null long? formats as "", so GetActivityTimeId(null, null, "X") builds from "", "" and
        // "X". With all three parts null, Result stays "".
        if($"{Part1}".IsNotBlank() || $"{Part2}".IsNotBlank() || Part3.IsNotBlank())
        {
            Result = Frame.AggregateId($"{Part1}", $"{Part2}", Part3);
        }

        return Result;
    }
    
    protected static string GetCustomOptionDefinitionId(
        (string? Part1,  string? Part2)? CustomFieldId,
        (string? Part1, string? Part2)? CustomOptionId
    ) => GetCustomOptionDefinitionId(
            CustomFieldId?.Part1,
            CustomFieldId?.Part2,
            CustomOptionId?.Part1,
            CustomOptionId?.Part2
        );

    protected static string GetCustomOptionDefinitionId(
        string? CustomFieldId1,
        string? CustomFieldId2,
        string? CustomOptionId1,
        string? CustomOptionId2
    )
    {
        var Result = "";
        
        // Both halves are required: at least one field part and at least one option part. For
        // example, field ("F", null) with option (null, null) gives "".
        if(
            (CustomFieldId1.IsNotBlank() || CustomFieldId2.IsNotBlank()) &&
            (CustomOptionId1.IsNotBlank() || CustomOptionId2.IsNotBlank())
        )
        {
            // A hash of the two option parts becomes the last segment, after the field and option
            // parts themselves.
            var Hash = Frame.GetHash(CustomOptionId1, CustomOptionId2);
            Result = Frame.AggregateId(Types.CustomOption, CustomFieldId1, CustomFieldId2, CustomOptionId1, CustomOptionId2, Hash);
        }

        return Result;
    }

    protected static string GetMatterCustomFieldDefinitionId((string CustomFieldId_1, string CustomFieldId_2) CustomFieldId) => GetMatterCustomFieldDefinitionId(CustomFieldId.CustomFieldId_1, CustomFieldId.CustomFieldId_2);

    protected static string GetMatterCustomFieldDefinitionId(string? CustomFieldId_1, string? CustomFieldId_2)
    {
        var Result = "";
        
        if(CustomFieldId_1.IsNotBlank() || CustomFieldId_2.IsNotBlank())
        {
            // The matter definition name is the first segment, the same prefix used by the
            // CustomMatter_ keys above.
            Result = Frame.AggregateId(CustomOptionDefinitions.MatterCustomFieldDefinitionName, CustomFieldId_1, CustomFieldId_2);
        }

        return Result;
    }

    protected static string GetMatterCustomFieldValueId((string? Part1, long? Part2) Id) => GetMatterCustomFieldValueId(Id.Part1, Id.Part2);

    protected static string GetMatterCustomFieldValueId(string? Part1, long? Part2)
    {
        var Result = "";
        
        if(Part1.IsNotBlank() || $"{Part2}".IsNotBlank())
        {
            // A value id takes the same matter prefix as the definition id, with the number as
            // text.
            Result = Frame.AggregateId(CustomOptionDefinitions.MatterCustomFieldDefinitionName, Part1, $"{Part2}");
        }
        
        return Result;
    }

    protected static string GetInvoiceId((string? Part1, string? Part2, string? Part3) MatterId, long? InvoiceId)
    {
        var Result = "";
        
        // Only the invoice number decides whether an id is built. The matter parts are not
        // checked, so blank matter parts still give a non-empty id.
        if(InvoiceId.HasValue)
        {
            var Id = InvoiceId.GetValueOrDefault();
            Result = Frame.AggregateId(GetMatterId(MatterId), $"{Id}");
        }

        return Result;
    }
    
    protected static string GetActivityTagLCodeId((string? Part1, string? Part2) Id) => GetActivityTagLCodeId(Id.Part1, Id.Part2);

    protected static string GetActivityTagLCodeId(string? Part1, string? Part2)
    { 
        var Result = "";
            
        // Unlike most helpers, this needs both parts non-blank. For example, ("A", null) gives "".
        if(Part1.IsNotBlank() && (Part2 ?? "").IsNotBlank())
        {
            Result = Frame.AggregateId(CustomOptionDefinitions.LCodes, Part1, Part2 ?? "");
        }

        return Result;
    }

    protected static string GetActivityTagACodeId((string? Part1, string? Part2) Id) => GetActivityTagACodeId(Id.Part1, Id.Part2);

    protected static string GetActivityTagACodeId(string? Part1, string? Part2)
    {
        var Result = "";
            
        if(Part1.IsNotBlank() && (Part2 ?? "").IsNotBlank())
        {
            // Same rule as the L-code id, but the ACodes tag keeps the two code sets apart.
            Result = Frame.AggregateId(CustomOptionDefinitions.ACodes, Part1, Part2 ?? "");
        }

        return Result;
    }
    
    protected static string GetUserCategoryId((string? Part1, string? Part2) Id) => GetUserCategoryId(Id.Part1, Id.Part2);

    protected static string GetUserCategoryId(string? Part1, string? Part2)
    {
        var Result = "";
        
        // Both parts are required before the UserCategory tag is applied.
        if(Part1.IsNotBlank() && (Part2 ?? "").IsNotBlank())
        {
            Result = Frame.AggregateId(CustomOptionDefinitions.UserCategory, Part1, Part2 ?? "");
        }

        return Result;
    }

    protected static string GetMatterCustomPresetId(string? CustomFieldId, string? OptionId)
    {
        var Result = string.Empty;
        
        if(CustomFieldId.IsNotBlank() || OptionId.IsNotBlank())
        {
            // The option id comes first in the join, before the custom field id, which is the
            // reverse of the parameter order.
            Result = Frame.AggregateId(OptionId, CustomFieldId);
        }

        return Result;
    }

    protected static string GetUserLocationId(string? Id) =>
        Frame.AggregateId(MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.Location, Id);

    protected static string GetUserDepartmentPresetId((string? Part1, string? Part2) Id) => GetUserDepartmentPresetId(Id.Part1, Id.Part2);

    protected static string GetUserDepartmentPresetId(string? Part1, string? Part2)
    {
        var Result = "";
        
        if(Part1.IsNotBlank() && (Part2 ?? "").IsNotBlank())
        {
            // Both parts are required; otherwise the preset id is empty.
            Result = Frame.AggregateId(CustomOptionDefinitions.UserDepartments, Part1, Part2 ?? "");
        }

        return Result;
    }

    protected static string GetContactMailingListPresetId((string? Part1, string? Part2) Id) => GetContactMailingListPresetId(Id.Part1, Id.Part2);

    protected static string GetContactMailingListPresetId(string? Part1, string? Part2)
    {
        // When a part is missing, the result falls back to the bare MaillingLists tag instead of
        // "".
        var Result = CustomOptionDefinitions.MaillingLists;

        if (Part1.IsNotBlank() && (Part2 ?? "").IsNotBlank())
        {
            Result = Frame.AggregateId(CustomOptionDefinitions.MaillingLists, Part1, Part2 ?? "");
        }

        return Result;
    }

    protected static string GetTextSnippedId((long? Part1, string? Part2, string? Part3) Id) => GetTextSnippedId(Id.Part1, Id.Part2, Id.Part3);

    protected static string GetTextSnippedId(long? Part1, string? Part2, string? Part3)
    {
        var Result = "";
        
        // A null Part1 formats as "", so either string part alone is enough to build the id.
        if($"{Part1}".IsNotBlank() || Part2.IsNotBlank() || Part3.IsNotBlank())
        {
            Result = Frame.AggregateId($"{Part1}", Part2, Part3);
        }

        return Result;
    }

    /// <summary>
    /// Like the vendor id, this prefixes a single id with its type tag.
    /// </summary>
    protected static string GetStaticContactCategoryId(string Id) => Frame.PrefixId(Types.StaticContactCategory, Id);
}
