/*
 * Builds one upsert request for a contact and sends it to a target API. The request holds the
 * contact's name, type and reference code, plus its email, phone, postal and web addresses.
 * GetMapping loads the address frames that belong to the contact and assigns them to the target's
 * address fields. Assignment happens in two stages: a per-kind finder first matches frames by
 * label, location or keyword, then leftover fields take whatever frames remain. InjectItemAsync
 * joins the command sets in a fixed order, adds meta data and upserts the result against the
 * object type from the model.
 */
using Microsoft.EntityFrameworkCore;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;


namespace UniversalMigrator.Inject.CenterBase.Agents;


/// <summary>
/// Handles one contact per InjectItemAsync call and returns the upsert's string result, or null
/// when nothing was sent.
/// </summary>
internal class ContactAgent : Agent<ContactPacket, string, Include_Contact>
{
    /// <summary>
    /// Target-side contact definition: it supplies the scalar contact fields, the person and
    /// company type options, the object type id and the address fields grouped by data type.
    /// </summary>
    public required ContactDefinitionApiCache Model { protected get; init; }
    public required PostalAddressDefinitionApiCache AddressModel { protected get; init; }
    /// <summary>
    /// Each row map's Value_To_Rows lookup gives the storage rows of one kind of child address for
    /// a contact id; GetMapping reads it by the contact's Id.
    /// </summary>
    public required Map_Id_To_PolymorphicParentId<EmailAddressPacket, ContactPacket> EmailRows { protected get; init; }
    public required Map_Id_To_PolymorphicParentId<PhoneAddressPacket, ContactPacket> PhoneRows { protected get; init; }
    public required Map_Id_To_PolymorphicParentId<PostalAddressPacket, ContactPacket> PostalRows { protected get; init; }
    public required Map_Id_To_PolymorphicParentId<WebAddressPacket, ContactPacket> WebRows { protected get; init; }


    /// <summary>
    /// Finders run in priority order and the first non-null frame wins: exact subject-to-label
    /// match, location name in the label, then keyword checks from primary to other.
    /// </summary>
    protected static Frame<TPacket>? FindValues_Default<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values)
        where TPacket : AddressPacket, new()
        => FindValue_Label(Field, Values)
            ?? FindValue_Location(Field, Values)
            ?? FindValue_Primary(Field, Values)
            ?? FindValue_Work(Field, Values)
            ?? FindValue_Home(Field, Values)
            ?? FindValue_Bill(Field, Values)
            ?? FindValue_Mobile(Field, Values)
            ?? FindValue_Other(Field, Values);

    /// <summary>
    /// Same chain as FindValues_Default, except the second step needs both the location name and
    /// the phone kind name in the label.
    /// </summary>
    protected static Frame<TPacket>? FindValues_Phone<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values)
        where TPacket : PhoneAddressPacket, new()
        => FindValue_Label(Field, Values)
            ?? FindValue_LocationType(Field, Values)
            ?? FindValue_Primary(Field, Values)
            ?? FindValue_Work(Field, Values)
            ?? FindValue_Home(Field, Values)
            ?? FindValue_Bill(Field, Values)
            ?? FindValue_Mobile(Field, Values)
            ?? FindValue_Other(Field, Values);

    /// <summary>
    /// Only runs when the field label contains the primary keyword; then it takes the first frame
    /// flagged IsPrimary, in the list's current order.
    /// </summary>
    protected static Frame<TPacket>? FindValue_Primary<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        if (Field.Label.AsText().Contains(LabelKeywords.Primary()))
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.IsPrimary)
                .FirstOrDefault();

        return Result;
    }

    /// <summary>
    /// Keyword finders share one pattern: a label keyword gates a search for frames with one
    /// location, so a label without the keyword yields null without touching Values.
    /// </summary>
    protected static Frame<TPacket>? FindValue_Work<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        if (Field.Label.AsText().Contains(LabelKeywords.Work()))
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Work)
                .FirstOrDefault();

        return Result;
    }

    protected static Frame<TPacket>? FindValue_Home<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        if (Field.Label.AsText().Contains(LabelKeywords.Home()))
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Home)
                .FirstOrDefault();

        return Result;
    }

    protected static Frame<TPacket>? FindValue_Bill<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        // The bill keyword is matched against the Billing location.
        if (Field.Label.AsText().Contains(LabelKeywords.Bill()))
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Billing)
                .FirstOrDefault();

        return Result;
    }

    protected static Frame<TPacket>? FindValue_Mobile<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        if (Field.Label.AsText().Contains(LabelKeywords.Mobile()))
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Mobile)
                .FirstOrDefault();

        return Result;
    }

    protected static Frame<TPacket>? FindValue_Other<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        if (Field.Label.AsText().Contains(LabelKeywords.Other()))
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Other)
                .FirstOrDefault();

        return Result;
    }

    /// <summary>
    /// Blank labels are skipped; otherwise a frame matches only if its Subject text equals the
    /// label exactly.
    /// </summary>
    protected static Frame<TPacket>? FindValue_Label<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new()
    {
        Frame<TPacket>? Result = null;

        if (Field.Label.IsNotBlank())
            Result = Values
                .GetConsumingEnumerableFirst(x => x.Final.Subject.AsText().Equals(Field.Label))
                .FirstOrDefault();

        return Result;
    }

    /// <summary>
    /// Has no gate: a frame matches when the label text contains the name of its location value,
    /// e.g. a Home frame for a label containing "Home".
    /// </summary>
    protected static Frame<TPacket>? FindValue_Location<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : AddressPacket, new() => Values
        .GetConsumingEnumerableFirst(x => Field.Label.AsText().Contains(x.Final.Location.ToString()))
        .FirstOrDefault();

    /// <summary>
    /// Both names must appear, e.g. a label containing the Work location name and a kind name
    /// matches only a frame with that location and that kind.
    /// </summary>
    protected static Frame<TPacket>? FindValue_LocationType<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : PhoneAddressPacket, new() => Values
        .GetConsumingEnumerableFirst(x => Field.Label.AsText().Contains(x.Final.Location.ToString()) && Field.Label.AsText().Contains(x.Final.Kind.ToString()))
        .FirstOrDefault();

    /// <summary>
    /// Matches on the phone kind name alone, ignoring location.
    /// </summary>
    protected static Frame<TPacket>? FindValue_Type<TPacket>(FieldDefinitionJson Field, List<Frame<TPacket>> Values) where TPacket : PhoneAddressPacket, new() => Values
        .GetConsumingEnumerableFirst(x => Field.Label.AsText().Contains(x.Final.Kind.ToString()))
        .FirstOrDefault();

    /// <summary>
    /// Maps the contact's scalar values onto the model's contact fields, one pair per field.
    /// </summary>
    protected CommandBuilder ContactCommand(Frame<ContactPacket> Input)
    {
        CommandBuilder Result = new();

        Result.Add((Model.Field_Name_First, Input.Final.FirstName));
        Result.Add((Model.Field_Name_Middle, Input.Final.MiddleName));
        Result.Add((Model.Field_Name_Last, Input.Final.LastName));
        Result.Add((Model.Field_FullName, Input.Final.FullName_Computed()));
        // Any kind other than Person takes the company option key; if the model lacks the chosen
        // option, null is sent as the value.
        Result.Add((Model.Field_Type, Input.Final.Kind == ContactPacketKind.Person ? Model.Field_Type_Person?.Key : Model.Field_Type_Company?.Key));
        Result.Add((Model.Field_ReferenceCode, Input.Final.ReferenceCode));

        return Result;
    }

    protected CommandBuilder PostalCommands(string Id, IEnumerable<FieldDefinitionJson> FieldList)
    {
        // Postal frames are ordered by location, then display order, before matching, so fallback
        // assignment prefers lower locations first.
        Dictionary<FieldDefinitionJson, Frame<PostalAddressPacket>?> Frames = GetMapping<PostalAddressPacket>(Id, PostalRows.Value_To_Rows, FieldList,
            values =>
            [
                .. values
                    .OrderBy(x => x.Final.Location)
                    .ThenBy(x => x.Final.DisplayOrder)
            ],
            FindValues_Default);

        CommandBuilder Result = new();

        foreach ((FieldDefinitionJson Field, Frame<PostalAddressPacket>? Input) in Frames)
            if (Input != null)
            {
                // Each postal field is a composite: every address part goes to a child id built
                // from the parent field and the address model's sub-field, and a field without a
                // frame adds nothing.
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_Street1), Input.Final.Street1);
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_Street2), Input.Final.Street2);
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_Street3), Input.Final.Street3);
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_City), Input.Final.City);
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_Region), Input.Final.Region);
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_Country), Input.Final.Country);
                Result.Add(FieldDefinitions.ChildFieldId(Field, AddressModel.Field_PostalCode), Input.Final.PostalCode);
            }

        return Result;
    }

    protected CommandBuilder EmailCommands(string Id, IEnumerable<FieldDefinitionJson> FieldList)
    {
        // Email and web mapping use the same ordering and default finder chain as postal; only the
        // frame's Value is written.
        Dictionary<FieldDefinitionJson, Frame<EmailAddressPacket>?> Frames = GetMapping<EmailAddressPacket>(Id, EmailRows.Value_To_Rows, FieldList,
            values =>
            [
                .. values
                    .OrderBy(x => x.Final.Location)
                    .ThenBy(x => x.Final.DisplayOrder)
            ],
            FindValues_Default);

        CommandBuilder Result = new();

        foreach ((FieldDefinitionJson Field, Frame<EmailAddressPacket>? Input) in Frames)
            if (Input != null)
                Result.Add(Field, Input.Final.Value);

        return Result;
    }

    protected CommandBuilder WebCommands(string Id, IEnumerable<FieldDefinitionJson> FieldList)
    {
        Dictionary<FieldDefinitionJson, Frame<WebAddressPacket>?> Frames = GetMapping<WebAddressPacket>(Id, WebRows.Value_To_Rows, FieldList,
            values =>
            [
                .. values
                    .OrderBy(x => x.Final.Location)
                    .ThenBy(x => x.Final.DisplayOrder)
            ],
            FindValues_Default);

        CommandBuilder Result = new();

        foreach ((FieldDefinitionJson Field, Frame<WebAddressPacket>? Input) in Frames)
            if (Input != null)
                Result.Add(Field, Input.Final.Value);

        return Result;
    }

    protected CommandBuilder PhoneCommands(string Id, IEnumerable<FieldDefinitionJson> FieldList)
    {
        // Phones add kind between location and display order, so frames with the same location are
        // grouped by kind.
        Dictionary<FieldDefinitionJson, Frame<PhoneAddressPacket>?> Frames = GetMapping<PhoneAddressPacket>(Id, PhoneRows.Value_To_Rows, FieldList,
            values =>
            [
                .. values
                    .OrderBy(x => x.Final.Location)
                    .ThenBy(x => x.Final.Kind)
                    .ThenBy(x => x.Final.DisplayOrder)
            ],
            FindValues_Phone);

        CommandBuilder Result = new();

        foreach ((FieldDefinitionJson Field, Frame<PhoneAddressPacket>? Input) in Frames)
            if (Input != null)
                Result.Add(Field, Input.Final.PhoneAndExtension());

        return Result;
    }

    /// <summary>
    /// Returns an entry for every field in FieldList, null where no frame could be assigned, so
    /// callers skip those fields.
    /// </summary>
    protected Dictionary<FieldDefinitionJson, Frame<TPacket>?> GetMapping<TPacket>(string Id,
        ILookup<string, long> IdsToRows,
        IEnumerable<FieldDefinitionJson> FieldList,
        Func<List<Frame<TPacket>>, List<Frame<TPacket>>> Order,
        Func<FieldDefinitionJson, List<Frame<TPacket>>, Frame<TPacket>?> FindValue)
        where TPacket : AddressPacket, new()
    {
        // Sorting by label, case-insensitive and culture-invariant, fixes the order in which
        // fields draw from the shared Values list, so results do not depend on the order of
        // FieldList.
        List<FieldDefinitionJson> FieldListSorted = [.. FieldList.OrderBy(x => x.Label, StringComparer.InvariantCultureIgnoreCase)];
        // An id with no rows yields an empty sequence from the lookup, which leaves Values empty
        // and every field null.
        List<long> Rows = [.. IdsToRows[Id]];

        using MigrationDbContext DB = ContextFactory();

        // Only frames in this contact's rows whose status is available are loaded; each call opens
        // and disposes its own context.
        List<Frame<TPacket>> Values = [.. DB.Set<Frame<TPacket>>()
            .WhereRowIn(Rows)
            .WhereStatusIsAvailable()];

        // Order runs before any finder, so all first-match searches below follow the per-kind
        // ordering.
        Values = Order(Values);

        Dictionary<FieldDefinitionJson, Frame<TPacket>?> Result = [];

        // Every field is seeded with null first so the later passes can index Result without
        // missing keys.
        foreach (FieldDefinitionJson Field in FieldListSorted)
            Result[Field] = null;

        // First pass: each field gets the frame picked by the kind-specific finder chain.
        foreach (FieldDefinitionJson Field in FieldListSorted)
            if (Result[Field] == null)
            {
                Frame<TPacket>? Found = FindValue(Field, Values);

                Result[Field] = Found;
            }

        // Second pass: fields the finders left empty take the next frame left in Values, in order,
        // regardless of label.
        foreach (FieldDefinitionJson Field in FieldListSorted)
            if (Result[Field] == null)
            {
                Frame<TPacket>? Found = Values
                    .GetConsumingEnumerableFirst()
                    .FirstOrDefault();

                Result[Field] = Found;
            }

        return Result;
    }

    /// <summary>
    /// Returns null without calling the API when no client is available or the model has no object
    /// type id.
    /// </summary>
    protected override async Task<string?> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? Result = null;

        // The client is chosen with the input as the only candidate.
        ApiClient? API = ApiClients.BestOrAny([Input]);

        if (API != null)
            if (Model.ObjectDefinition_TypeId is long ObjectTypeId)
            {
                CommandBuilder Commands = new();

                // Contact fields come first, then email, phone, postal and web; each address call
                // reads this contact's rows from storage separately.
                Commands.Add(ContactCommand(Input));
                Commands.Add(EmailCommands(Input.Id, Model.Fields_ByType[FieldDefinitionDataType.Email]));
                Commands.Add(PhoneCommands(Input.Id, Model.Fields_ByType[FieldDefinitionDataType.Phone]));
                Commands.Add(PostalCommands(Input.Id, Model.Fields_ByType[FieldDefinitionDataType.Postal]));
                Commands.Add(WebCommands(Input.Id, Model.Fields_ByType[FieldDefinitionDataType.Web]));

                // WithMeta returns a new builder, so the reassignment is what carries the meta
                // data into the upsert.
                Commands = Commands.WithMeta(Model, Input);

                // Input.Result.Id identifies the target instance for the upsert, and its returned
                // string becomes this method's result.
                Result = await API.ObjectInstances.UpsertAsync(ObjectTypeId, Input.Result.Id, Commands).DefaultAwait();
            }

        return Result;
    }
}
