/*
 * Base class for the Tallerel extractor agents. Its sealed two-argument ConvertItemAsync wraps the
 * default API client in an AgentContext and passes it to the subclass's three-argument overload,
 * so subclasses always receive a non-null client. When no default client exists, the item yields
 * nothing. Static helpers turn source ids into prefixed migration ids, map numeric field-type
 * codes to packet kinds, flatten custom-field JSON into strings and resolve user references into
 * id/type pairs. Item concurrency is capped at the web-request limit.
 */
using System.Text.Json;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// An agent containing all Tallerel resources
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    /// <summary>
    /// Converts the supplied data item
    /// </summary>
    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext);

    /// <summary>
    /// The API Client information
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Limit <see cref="AgentConcurrency.WebRequests"/>
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    /// <inheritdoc cref="Connectivity.Tallerel.ApiClient.GetViewUrl{T}(T)"/>
    protected string GetViewUrl(object Input) => ApiClients.DefaultClient?.GetViewUrl(Input) ?? "";

    /// <summary>
    /// Converts the supplied data item into the associated objects
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        // Start with an empty sequence so a missing client yields no objects rather than failing.
        var ret = AsyncEnumerable.Empty<object>();
        // The pattern match both checks for null and gives a non-null reference to pass to
        // subclasses.
        if (ApiClients.DefaultClient is ApiClient Client)
        {
            // A new context is built for each item and carries only the client.
            AgentContext Context = new()
            {
                ApiClient = Client,
            };
            // The subclass overload is called lazily, so no work happens until the sequence is
            // enumerated.
            ret = ConvertItemAsync(Input, InputContext, Context);
        }
        return ret;
    }

    /// <summary>
    /// Person type for Tallerel
    /// </summary>
    protected static string GetPersonTypeId(long? Id) => Frame.PrefixId(MigrationDbContextTables.DurablePersonType, Id);

    /// <summary>
    /// Extracts the Field Type from the input
    /// </summary>
    protected static string GetFieldType(long Input) => CustomFieldDefinitionFieldTypes.Parse(Input) switch
    {
        CustomFieldDefinitionFieldType.IntegerList => CustomFieldDefinitionPacketKind.Integer,
        CustomFieldDefinitionFieldType.MetricList => CustomFieldDefinitionPacketKind.Integer,
        CustomFieldDefinitionFieldType.Money => CustomFieldDefinitionPacketKind.Money,
        CustomFieldDefinitionFieldType.MoneyList => CustomFieldDefinitionPacketKind.Money,
        CustomFieldDefinitionFieldType.Text => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionFieldType.TextList => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionFieldType.CustomFieldType23 => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionFieldType.Date => CustomFieldDefinitionPacketKind.Date,
        CustomFieldDefinitionFieldType.DateTimeOffset => CustomFieldDefinitionPacketKind.Date,
        CustomFieldDefinitionFieldType.DateTimeOffsetList => CustomFieldDefinitionPacketKind.Date,
        CustomFieldDefinitionFieldType.Checkbox => CustomFieldDefinitionPacketKind.CheckBox,
        CustomFieldDefinitionFieldType.CustomFieldType36 => CustomFieldDefinitionPacketKind.CheckBox,
        CustomFieldDefinitionFieldType.CustomFieldType37 => CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionFieldType.CustomFieldType6 => CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionFieldType.CustomFieldType16 => CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionFieldType.CustomTableLink => MigrationDbContextTables.CustomFieldPresetPacket,
        CustomFieldDefinitionFieldType.MultilineCheckbox => CustomFieldDefinitionPacketKind.CheckBoxList,
        CustomFieldDefinitionFieldType.Double => CustomFieldDefinitionPacketKind.Number,
        CustomFieldDefinitionFieldType.DoubleList => CustomFieldDefinitionPacketKind.Number,
        CustomFieldDefinitionFieldType.Int => CustomFieldDefinitionPacketKind.Number,
        CustomFieldDefinitionFieldType.IntList => CustomFieldDefinitionPacketKind.Number,
        CustomFieldDefinitionFieldType.Label => CustomFieldDefinitionPacketKind.Label,
        CustomFieldDefinitionFieldType.CustomFieldType10 => CustomFieldDefinitionPacketKind.Label,
        CustomFieldDefinitionFieldType.Url => CustomFieldDefinitionPacketKind.WebAddress,
        CustomFieldDefinitionFieldType.UrlList => CustomFieldDefinitionPacketKind.WebAddress,
        CustomFieldDefinitionFieldType.PersonId => MigrationDbContextTables.ContactPacket,
        CustomFieldDefinitionFieldType.PersonPossibleMatches => MigrationDbContextTables.ContactPacket,
        CustomFieldDefinitionFieldType.ProjectLink => MigrationDbContextTables.MatterPacket,
        CustomFieldDefinitionFieldType.ProjectLinkMulti => MigrationDbContextTables.MatterPacket,
        CustomFieldDefinitionFieldType.CustomFile => MigrationDbContextTables.DocumentFilePacket,
        CustomFieldDefinitionFieldType.Dmsid => MigrationDbContextTables.DocumentFilePacket,
        CustomFieldDefinitionFieldType.DmsidList => MigrationDbContextTables.DocumentFilePacket,
        _ => CustomFieldDefinitionPacketKind.Unknown,
    };

    /// <summary>
    /// Extracts the custom field values
    /// </summary>
    protected static List<string> GetCustomFieldValues(JsonElement RawValue, string FieldId, CustomFieldDefinitionFieldType OriginalType)
    {
        // Holds one string per usable value, so a list field can produce several entries and a
        // null value produces none.
        List<string> ret = [];
        // For list types this should be the single-element type; a type that maps to itself
        // signals a scalar field.
        CustomFieldDefinitionFieldType ItemType = CustomFieldDefinitionFieldTypes.GetItemType(OriginalType);
        // Chosen once from the item type and applied to each element; it returns null for elements
        // that carry no value.
        Func<JsonElement, JsonElement?> GetValueElement = CustomFieldDefinitionFieldTypes.GetValueElement(ItemType);
        List<JsonElement> Values = [];
        // An array is split into elements only when the item type differs from the original type,
        // so an array stored under a scalar type is handled as one value.
        if (RawValue.ValueKind == JsonValueKind.Array && ItemType != OriginalType)
        {
            // Each array element becomes a separate candidate value.
            Values.AddRange(RawValue.EnumerateArray());
        }
        else
        {
            // Scalar fields, and non-array raw values for list types, go through as a single
            // candidate.
            Values.Add(RawValue);
        }
        // Each candidate is converted independently, and the output keeps the input order.
        foreach (JsonElement Value in Values)
        {
            // Elements whose value extractor returns null are skipped and add nothing to the
            // result.
            if (GetValueElement(Value) is JsonElement Element)
            {
                // The default output is the element's JSON text, which is kept when none of the
                // branches below applies.
                string Output = $"{Element}";
                if (ItemType == CustomFieldDefinitionFieldType.DateTimeOffset || ItemType == CustomFieldDefinitionFieldType.DateTimeOffsetList)
                {
                    // Deserialization throws if the element is not a valid date-time; nothing here
                    // catches that.
                    Output = CustomFieldValuePacket.StringValue(JsonSerializer.Deserialize<DateTimeOffset>(Element));
                }
                else if (ItemType == CustomFieldDefinitionFieldType.Date && DateOnly.TryParse(Output, out DateOnly ParsedOutput))
                {
                    // A date that fails DateOnly.TryParse skips this branch and keeps its raw
                    // text.
                    Output = CustomFieldValuePacket.StringValue(ParsedOutput);
                }
                else if (ItemType == CustomFieldDefinitionFieldType.CustomTableLink || ItemType == CustomFieldDefinitionFieldType.MultilineCheckbox)
                {
                    // Preset and checkbox-list values are prefixed with the field id, which ties
                    // each value to its field.
                    Output = Frame.PrefixId(FieldId, Output);
                }
                // Added regardless of which branch produced the text.
                ret.Add(Output);
            }
        }
        // An empty list means no usable value was found.
        return ret;
    }

    /// <summary>
    /// Extracts the Id and Type
    /// </summary>
    protected static (string Id, string Type) GetUserType(string UserType, long? UserId)
    {
        // Returned unchanged when the id is null, zero or negative.
        var Id = ("", "");
        // The pattern match unwraps the nullable and rejects non-positive ids together.
        if (UserId is long PositiveUserId && PositiveUserId > 0)
        {
            // An unrecognised or null user type leaves the type blank.
            string NewUserType = "";
            // Calling Equals on the constant keeps a null UserType from throwing.
            if (UserJsonTypes.User.Equals(UserType))
            {
                // Users map to the user packet table.
                NewUserType = MigrationDbContextTables.UserPacket;
            }
            else if (UserJsonTypes.Person.Equals(UserType))
            {
                // Persons map to the contact packet table.
                NewUserType = MigrationDbContextTables.ContactPacket;
            }
            // The single pair is passed through FirstValidOrBlank, and its result is what the
            // method returns.
            Id = PolymorphicIds.FirstValidOrBlank(new[] { ($"{UserId}", NewUserType) });
        }
        // Either the blank default or the validated pair.
        return Id;
    }

    /// <summary>
    /// Extracts the Id and Type
    /// </summary>
    protected static (string Id, string Type) GetUserType(UserJson? Input) => GetUserType(Input?.Type, Input?.Id);

    /// <summary>
    /// Extracts the Id and Type
    /// </summary>
    protected static List<(string Id, string Type)> GetUserTypes(IEnumerable<UserJson> Input) => PolymorphicIds.AllValid(Input.EmptyIfNull().Select(x => GetUserType(x)).ToList());

    /// <summary>
    /// Contact Custom Field Definition
    /// </summary>
    protected static string GetContactCustomFieldDefinitionId(long? Id) => Frame.PrefixId(MigrationDbContextTables.PacketPersonCustomFields, Id);

    /// <summary>
    /// Deadline Chain Template
    /// </summary>
    protected static string GetDeadlineChainTemplateId(long? Id) => Frame.PrefixId(MigrationDbContextTables.DeadlineChainTemplate, Id);

    /// <summary>
    /// Deadline Chain Template Date
    /// </summary>
    protected static string GetDeadlineChainTemplateDateId(long? Id) => Frame.PrefixId(MigrationDbContextTables.DeadlineChainTemplateDate, Id);

    /// <summary>
    /// Deadline Chain Instance
    /// </summary>
    protected static string GetDeadlineChainInstanceId(long? Id) => Frame.PrefixId(MigrationDbContextTables.MatterDeadlineChain, Id);

    /// <summary>
    /// Deadline Chain Instance Date
    /// </summary>
    protected static string GetDeadlineChainInstanceDateId(long? Id) => Frame.PrefixId(MigrationDbContextTables.MatterDeadlineChainDate, Id);

    /// <summary>
    /// Serializes the supplied value
    /// </summary>
    protected static string Serialize<T>(T Input) => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Input);
}
