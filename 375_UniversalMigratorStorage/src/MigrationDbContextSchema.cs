/*
 * Holds a fixed list of tables built from a hand-written mapping of packet types to table names,
 * with Frame<TPacket> as each frame type, and indexes that list by frame type, packet type, packet
 * name and table name. The static constructor builds all of this once, before first use, so a
 * duplicate key in the mapping fails type initialization. Two reflection walks start at a frame's
 * Final property and go down through its public instance properties whose type is a class other
 * than string, carrying the property path so far. The named walk stops at FrameIdReference
 * properties and yields a path to their Id along with a mapped destination table. The polymorphic
 * walk stops at PolymorphicId properties and yields paths to their Id and Type.
 */
using System.Reflection;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Storage;

public static class MigrationDbContextSchema
{
    static MigrationDbContextSchema()
    {
        // Tables keeps the order of GetMapping's array, which is also the order that the
        // all-frames relationship queries enumerate in.
        Tables = GetMapping().Select(x => new MigrationDbContextTypeInfo { FrameType = x.FrameType, PacketType = x.PacketType, PacketName = x.PacketName, TableName = x.TableName }).ToImmutableArray();
        // ToFrozenDictionary throws on a duplicate key, so each frame type, packet type, packet
        // name and table name must appear only once in the mapping; the throw surfaces as a type
        // initialization failure on first access to the class.
        Tables_ByFrameType = Tables.ToFrozenDictionary(x => x.FrameType);
        Tables_ByPacketType = Tables.ToFrozenDictionary(x => x.PacketType);
        // Name keys ignore case under the invariant culture, so two names that differ only in
        // letter case also count as duplicates, and lookups match in any case.
        Tables_ByPacketName = Tables.ToFrozenDictionary(x => x.PacketName, StringComparer.InvariantCultureIgnoreCase);
        Tables_ByTableName = Tables.ToFrozenDictionary(x => x.TableName, StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Results are lazy and stream frame by frame; an unmapped packet type behind a
    /// FrameIdReference throws only when enumeration reaches it.
    /// </summary>
    public static IEnumerable<NamedRelationshipPropertyPath> GetNamedRelationships() => Tables.Select(x => x.FrameType).SelectMany(x => GetNamedRelationships(x));

    public static IEnumerable<NamedRelationshipPropertyPath> GetNamedRelationships(Type FrameType)
    {
        // Because this is an iterator, a frame type missing from Tables throws
        // KeyNotFoundException on the first MoveNext, not at the call.
        var FrameInfo = Tables_ByFrameType[FrameType];

        // The walk starts at the frame's Final packet. A frame type with no such property
        // yields nothing.
        var Property = FrameType.GetProperty(nameof(Frame<ErrorPacket>.Final));
        if (Property is not null)
        {
            // The path begins as the one-element list [Final], so every IdPath starts with Final.
            foreach (var y in GetNamedRelationships(FrameInfo, Property.PropertyType, [Property]))
                yield return y;
        }
    }
    /// <summary>
    /// Recursive step: it scans every public instance property of Input whose type is a class other
    /// than string, so value types, enums and interfaces are skipped. Nothing tracks visited types,
    /// so the property graph below Final must not lead back to a type already on the path, or the
    /// walk does not end.
    /// </summary>
    private static IEnumerable<NamedRelationshipPropertyPath> GetNamedRelationships(MigrationDbContextTypeInfo FrameInfo, Type Input, ImmutableList<PropertyInfo> PropertyPath)
    {
        // ToList takes a snapshot of the properties before the loop; reflection gives no
        // guaranteed property order, so the order of results within one type is not fixed.
        var Properties = Input.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.PropertyType.IsClass && x.PropertyType != typeof(string)).ToList();

        foreach (var x in Properties)
        {
            // ImmutableList.Add returns a new list, so each sibling property extends the same
            // prefix without seeing the others; for example, prefix [Final] gives [Final, A] and
            // [Final, B].
            var CurrentPropertyPath = PropertyPath.Add(x);
            // IsAssignableTo also accepts subclasses of FrameIdReference, and a matching property
            // is never descended into, whether or not it yields a result.
            if (x.PropertyType.IsAssignableTo(typeof(FrameIdReference)))
            {
                // FrameIdReference means that this property is a reference to a non-polymorphic frame.
                // We reduce it to the 1st generic argument of FrameIdReference<> found in the base type chain.
                var ReferenceFrameType = x.PropertyType.AllBaseTypes().Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(FrameIdReference<>)).Select(x => x.GetGenericArguments().First()).FirstOrDefault();
                // When the search finds no FrameIdReference<> argument, the property yields
                // nothing.
                if (ReferenceFrameType is not null)
                {
                    // Id is looked up on the property's declared type; if that type has no public
                    // property named Id, the reference yields nothing.
                    var ReferenceIdProperty = x.PropertyType.GetProperty(nameof(FrameIdReference<ErrorPacket>.Id));
                    if (ReferenceIdProperty is not null)
                    {
                        // The generic argument is looked up as a packet type. If that packet is
                        // not mapped, this throws KeyNotFoundException during enumeration. IdPath
                        // runs from the frame's Final packet through to the reference's Id, for
                        // example Final, then the property, then Id.
                        yield return new NamedRelationshipPropertyPath
                        {
                            Source = FrameInfo,
                            Destination = Tables_ByPacketType[ReferenceFrameType],
                            IdPath = CurrentPropertyPath.Add(ReferenceIdProperty),
                        };
                    }
                }
            }
            else
            {
                // Any other class-typed property is walked with the extended path, and its results
                // are passed through in order, so paths come out depth first.
                var R = GetNamedRelationships(FrameInfo, x.PropertyType, CurrentPropertyPath);
                foreach (var y in R)
                    yield return y;
            }
        }
    }

    /// <summary>
    /// DANGER!!! IF THE SCHEMA CHANGES AFTER YOU've STARTED MIGRATING, YOU WILL HAVE CORRUPT DATA!!! DANGER!
    /// </summary>
    public static IEnumerable<PolymorphicRelationshipPropertyPath> GetPolymorphicRelationships() => Tables.Select(x => x.FrameType).SelectMany(x => GetPolymorphicRelationships(x));

    /// <summary>
    /// DANGER!!! IF THE SCHEMA CHANGES AFTER YOU've STARTED MIGRATING, YOU WILL HAVE CORRUPT DATA!!! DANGER!
    /// </summary>
    public static IEnumerable<PolymorphicRelationshipPropertyPath> GetPolymorphicRelationships(Type FrameType)
    {
        // As in the named walk, an unmapped frame type throws KeyNotFoundException on the first
        // MoveNext.
        var FrameInfo = Tables_ByFrameType[FrameType];

        // The walk starts at Final, as for named relationships. A frame type with no such
        // property yields nothing.
        var Property = FrameType.GetProperty(nameof(Frame<ErrorPacket>.Final));
        if (Property is not null)
        {
            // Starts from the one-element path [Final], as in the named walk.
            foreach (var y in GetPolymorphicRelationships(FrameInfo, Property.PropertyType, [Property]))
                yield return y;
        }
    }
    /// <summary>
    /// Uses the same scan and recursion as the named walk, with the same need for a property graph
    /// that does not loop back. No destination table is resolved here; each result carries only the
    /// source frame and the two paths.
    /// </summary>
    private static IEnumerable<PolymorphicRelationshipPropertyPath> GetPolymorphicRelationships(MigrationDbContextTypeInfo FrameInfo, Type Input, ImmutableList<PropertyInfo> PropertyPath)
    {
        var Properties = Input.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.PropertyType.IsClass && x.PropertyType != typeof(string)).ToList();

        foreach (var x in Properties)
        {
            // Both yielded paths share this prefix and differ only in the last property, for
            // example [Final, X, Id] and [Final, X, Type].
            var CurrentPropertyPath = PropertyPath.Add(x);
            // Subclasses of PolymorphicId match too, and a matching property is never descended
            // into.
            if (x.PropertyType.IsAssignableTo(typeof(PolymorphicId)))
            {
                // We need to get the actual property infos from the input, so that we can have compile time safety if they ever change.
                var ReferenceIdProperty = x.PropertyType.GetProperty(nameof(PolymorphicId.Id));
                var ReferenceTypeProperty = x.PropertyType.GetProperty(nameof(PolymorphicId.Type));
                // Both Id and Type must be found as public properties on the declared type; if
                // either is missing, the property yields nothing.
                if (ReferenceIdProperty is not null && ReferenceTypeProperty is not null)
                {
                    yield return new PolymorphicRelationshipPropertyPath
                    {
                        Source = FrameInfo,
                        IdPath = CurrentPropertyPath.Add(ReferenceIdProperty),
                        TypePath = CurrentPropertyPath.Add(ReferenceTypeProperty),
                    };
                }
            }
            else
            {
                // Other class-typed properties are walked depth first with the extended path.
                var R = GetPolymorphicRelationships(FrameInfo, x.PropertyType, CurrentPropertyPath);
                foreach (var y in R)
                    yield return y;
            }
        }
    }

    /// <summary>
    /// Set once by the static constructor and never replaced; all five views hold the entries built
    /// from GetMapping.
    /// </summary>
    public static ImmutableArray<MigrationDbContextTypeInfo> Tables { get; }
    public static FrozenDictionary<Type, MigrationDbContextTypeInfo> Tables_ByFrameType { get; }
    public static FrozenDictionary<Type, MigrationDbContextTypeInfo> Tables_ByPacketType { get; }
    /// <summary>
    /// Keys are the PacketName values, that is, the captured argument text described at
    /// GetMapping&lt;TPacket&gt;, compared without regard to case.
    /// </summary>
    public static FrozenDictionary<string, MigrationDbContextTypeInfo> Tables_ByPacketName { get; }
    public static FrozenDictionary<string, MigrationDbContextTypeInfo> Tables_ByTableName { get; }

    /// <summary>
    /// The compiler fills Name with the source text of the Table argument, so
    /// GetMapping&lt;ErrorPacket&gt;(MigrationDbContextTables.ErrorPacket) gives the PacketName
    /// "MigrationDbContextTables.ErrorPacket"; passing Name explicitly would override it. The frame
    /// type is always the closed Frame&lt;TPacket&gt;.
    /// </summary>
    private static (Type FrameType, Type PacketType, string PacketName, string TableName) GetMapping<TPacket>(string Table, [CallerArgumentExpression(nameof(Table))] string Name = null) where TPacket : Packet, new() => (typeof(Frame<TPacket>), typeof(TPacket), Name!, Table);
    /// <summary>
    /// Each row maps one packet type to one table, and the packet name comes from the table
    /// expression, not the type; for example, PhysicalFolderPacket gets the text
    /// MigrationDbContextTables.LibraryFolderPacket. A packet type left out here is absent from
    /// every lookup, and a FrameIdReference to it makes the named walk throw.
    /// </summary>
    private static (Type FrameType, Type PacketType, string PacketName, string TableName)[] GetMapping() =>
    [
        GetMapping<ErrorPacket>(MigrationDbContextTables.ErrorPacket),
        GetMapping<UnmappedEntityPacket>(MigrationDbContextTables.UnmappedEntityPacket),
        GetMapping<UnmappedRelationshipPacket>(MigrationDbContextTables.UnmappedRelationshipPacket),
        GetMapping<UnmappedActionPacket>(MigrationDbContextTables.UnmappedActionPacket),
        GetMapping<PostalAddressPacket>(MigrationDbContextTables.PostalAddressPacket),
        GetMapping<EmailAddressPacket>(MigrationDbContextTables.EmailAddressPacket),
        GetMapping<SocialAddressPacket>(MigrationDbContextTables.SocialAddressPacket),
        GetMapping<PhoneAddressPacket>(MigrationDbContextTables.PhoneAddressPacket),
        GetMapping<WebAddressPacket>(MigrationDbContextTables.WebAddressPacket),
        GetMapping<UserPacket>(MigrationDbContextTables.UserPacket),
        GetMapping<UserCategoryPacket>(MigrationDbContextTables.UserCategoryPacket),
        GetMapping<UserCategoryParticipatingEntityPacket>(MigrationDbContextTables.UserCategoryParticipatingEntityPacket),
        GetMapping<OfficePacket>(MigrationDbContextTables.OfficePacket),
        GetMapping<OfficeParticipatingEntityPacket>(MigrationDbContextTables.OfficeParticipatingEntityPacket),
        GetMapping<CalendarEntryPacket>(MigrationDbContextTables.CalendarEntryPacket),
        GetMapping<CalendarEntryCategoryPacket>(MigrationDbContextTables.CalendarEntryCategoryPacket),
        GetMapping<CalendarEntryCategoryParticipatingEntityPacket>(MigrationDbContextTables.CalendarEntryCategoryParticipatingEntityPacket),
        GetMapping<CalendarEntryRelatedEntityPacket>(MigrationDbContextTables.CalendarEntryRelatedEntityPacket),
        GetMapping<CalendarEntryParticipatingEntityPacket>(MigrationDbContextTables.CalendarEntryParticipatingEntityPacket),
        GetMapping<CalendarEntryParticipatingEmailAddressPacket>(MigrationDbContextTables.CalendarEntryParticipatingEmailAddressPacket),
        GetMapping<ContactPacket>(MigrationDbContextTables.ContactPacket),
        GetMapping<ContactRelatedEntityPacket>(MigrationDbContextTables.ContactRelatedEntityPacket),
        GetMapping<ContactCategoryPacket>(MigrationDbContextTables.ContactCategoryPacket),
        GetMapping<ContactCategoryParticipatingEntityPacket>(MigrationDbContextTables.ContactCategoryParticipatingEntityPacket),
        GetMapping<CustomObjectDefinitionPacket>(MigrationDbContextTables.CustomObjectDefinitionPacket),
        GetMapping<CustomObjectInstancePacket>(MigrationDbContextTables.CustomObjectInstancePacket),
        GetMapping<CustomObjectInstanceRelatedEntityPacket>(MigrationDbContextTables.CustomObjectInstanceRelatedEntityPacket),
        GetMapping<CustomFieldCategoryPacket>(MigrationDbContextTables.CustomFieldCategoryPacket),
        GetMapping<CustomFieldCategoryParticipatingEntityPacket>(MigrationDbContextTables.CustomFieldCategoryParticipatingEntityPacket),
        GetMapping<CustomFieldDefinitionPacket>(MigrationDbContextTables.CustomFieldDefinitionPacket),
        GetMapping<CustomFieldPresetPacket>(MigrationDbContextTables.CustomFieldPresetPacket),
        GetMapping<MatterCategoryPacket>(MigrationDbContextTables.MatterCategoryPacket),
        GetMapping<MatterCategoryParticipatingEntityPacket>(MigrationDbContextTables.MatterCategoryParticipatingEntityPacket),
        GetMapping<MatterPacket>(MigrationDbContextTables.MatterPacket),
        GetMapping<MatterStagePacket>(MigrationDbContextTables.MatterStagePacket),
        GetMapping<MatterParticipatingEntityPacket>(MigrationDbContextTables.MatterParticipatingEntityPacket),
        GetMapping<PracticeAreaPacket>(MigrationDbContextTables.PracticeAreaPacket),
        GetMapping<DocumentDrivePacket>(MigrationDbContextTables.DocumentDrivePacket),
        GetMapping<DocumentFolderPacket>(MigrationDbContextTables.DocumentFolderPacket),
        GetMapping<DocumentFilePacket>(MigrationDbContextTables.DocumentFilePacket),
        GetMapping<DocumentFileVersionPacket>(MigrationDbContextTables.DocumentFileVersionPacket),
        GetMapping<DocumentShortcutPacket>(MigrationDbContextTables.DocumentShortcutPacket),
        GetMapping<DocumentContentCachePathPacket>(MigrationDbContextTables.DocumentContentCachePathPacket),
        GetMapping<AttachmentPacket>(MigrationDbContextTables.AttachmentPacket),
        GetMapping<DocumentCategoryPacket>(MigrationDbContextTables.DocumentCategoryPacket),
        GetMapping<TaskEntryCategoryPacket>(MigrationDbContextTables.TaskEntryCategoryPacket),
        GetMapping<TaskEntryCategoryParticipatingEntityPacket>(MigrationDbContextTables.TaskEntryCategoryParticipatingEntityPacket),
        GetMapping<TaskEntryPacket>(MigrationDbContextTables.TaskEntryPacket),
        GetMapping<TaskEntryRelatedEntityPacket>(MigrationDbContextTables.TaskEntryRelatedEntityPacket),
        GetMapping<TaskEntryAssignedToEntityPacket>(MigrationDbContextTables.TaskEntryAssignedToEntityPacket),
        GetMapping<CommunicationPacket>(MigrationDbContextTables.CommunicationPacket),
        GetMapping<CommunicationRelatedEntityPacket>(MigrationDbContextTables.CommunicationRelatedEntityPacket),
        GetMapping<CommunicationParticipatingEntityPacket>(MigrationDbContextTables.CommunicationParticipatingEntityPacket),
        GetMapping<CommunicationParticipatingEmailAddressPacket>(MigrationDbContextTables.CommunicationParticipatingEmailAddressPacket),
        GetMapping<CommunicationParticipatingPhoneNumberPacket>(MigrationDbContextTables.CommunicationParticipatingPhoneNumberPacket),
        GetMapping<CommunicationRelatedDocumentFilePacket>(MigrationDbContextTables.CommunicationDocumentFilePacket),
        GetMapping<ArInvoicePacket>(MigrationDbContextTables.ArInvoicePacket),
        GetMapping<ArInvoiceRelatedEntityPacket>(MigrationDbContextTables.ArInvoiceRelatedEntityPacket),
        GetMapping<ArPaymentPacket>(MigrationDbContextTables.ArPaymentPacket),
        GetMapping<ArPaymentAllocationPacket>(MigrationDbContextTables.ArPaymentAllocationPacket),
        GetMapping<ActivityTagPacket>(MigrationDbContextTables.ActivityTagPacket),
        GetMapping<ActivityTagCategoryPacket>(MigrationDbContextTables.ActivityTagCategoryPacket),
        GetMapping<ActivityTagRelatedEntityPacket>(MigrationDbContextTables.ActivityTagRelatedEntityPacket),
        GetMapping<TimeActivityPacket>(MigrationDbContextTables.TimeActivityPacket),
        GetMapping<TimeActivityTemplatePacket>(MigrationDbContextTables.TimeActivityTemplatePacket),
        GetMapping<FeeActivityPacket>(MigrationDbContextTables.FeeActivityPacket),
        GetMapping<FeeActivityTemplatePacket>(MigrationDbContextTables.FeeActivityTemplatePacket),
        GetMapping<ExpenseActivityPacket>(MigrationDbContextTables.ExpenseActivityPacket),
        GetMapping<ExpenseActivityTemplatePacket>(MigrationDbContextTables.ExpenseActivityTemplatePacket),
        GetMapping<ApInvoicePacket>(MigrationDbContextTables.ApInvoicePacket),
        GetMapping<ApPaymentPacket>(MigrationDbContextTables.ApPaymentPacket),
        GetMapping<ApPaymentAllocationPacket>(MigrationDbContextTables.ApPaymentAllocationPacket),
        GetMapping<GlBankAccountPacket>(MigrationDbContextTables.GlBankAccountPacket),
        GetMapping<GlCategoryPacket>(MigrationDbContextTables.GlCategoryPacket),
        GetMapping<GlTransactionPacket>(MigrationDbContextTables.GlTransactionPacket),
        GetMapping<GlActivityPacket>(MigrationDbContextTables.GlActivityPacket),
        GetMapping<PhysicalFolderPacket>(MigrationDbContextTables.LibraryFolderPacket),
        GetMapping<PhysicalDocumentPacket>(MigrationDbContextTables.LibraryDocumentPacket),
        GetMapping<TextSnippetPacket>(MigrationDbContextTables.TextSnippetPacket),
        GetMapping<TextSnippetAssignedToEntityPacket>(MigrationDbContextTables.TextSnippetAssignedToEntityPacket),
        GetMapping<RateClassPacket>(MigrationDbContextTables.RateClassPacket),
        GetMapping<RateClassParticipatingEntityPacket>(MigrationDbContextTables.RateClassParticipatingEntityPacket),
        GetMapping<RateClassAssignedToEntityPacket>(MigrationDbContextTables.RateClassAssignedToEntityPacket),
        GetMapping<ReminderPacket>(MigrationDbContextTables.ReminderPacket),
        GetMapping<ReminderParticipatingEntityPacket>(MigrationDbContextTables.ReminderParticipatingEntityPacket),
        GetMapping<ReminderParticipatingEmailPacket>(MigrationDbContextTables.ReminderParticipatingEmailPacket),
        GetMapping<ReminderRelatedEntityPacket>(MigrationDbContextTables.ReminderRelatedEntityPacket),
        GetMapping<CustomFieldValuePacket>(MigrationDbContextTables.CustomFieldValuePacket),
        GetMapping<NotePacket>(MigrationDbContextTables.NotePacket),
        GetMapping<NoteCategoryPacket>(MigrationDbContextTables.NoteCategoryPacket),
        GetMapping<NoteCategoryParticipatingEntityPacket>(MigrationDbContextTables.NoteCategoryParticipatingEntityPacket),
        GetMapping<SecurityPacket>(MigrationDbContextTables.SecurityPacket),
        GetMapping<LogPacket>(MigrationDbContextTables.LogPacket),
        GetMapping<TagPacket>(MigrationDbContextTables.TagPacket),
        GetMapping<TagRelatedEntityPacket>(MigrationDbContextTables.TagRelatedEntityPacket),
        GetMapping<DamagePacket>(MigrationDbContextTables.DamagePacket),
        GetMapping<InsurancePolicyPacket>(MigrationDbContextTables.InsurancePolicyPacket),
        GetMapping<InsurancePolicyParticipatingEntityPacket>(MigrationDbContextTables.InsurancePolicyParticipatingEntityPacket),
        GetMapping<InsurancePolicyRelatedEntityPacket>(MigrationDbContextTables.InsurancePolicyRelatedEntityPacket),
    ];
}
