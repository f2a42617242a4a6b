/*
 * Shared helpers for the case extract agents. WithMeta copies deletion, creation and modification
 * data from a source object onto a frame's final packet, and the Get…Id methods build ids through
 * Frame with a fixed prefix per source kind so each kind gets its own id space. The record type
 * helpers prefer the subtype when one is known, and IsEmpty marks frames whose id is blank.
 */
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

internal static class AgentHelpers
{
    public const String EmptyString = "";

    /// <summary>
    /// Changes This.Final in place and returns the same frame so calls can chain; a source
    /// implementing none of the interfaces leaves the frame unchanged.
    /// </summary>
    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, Object? Source) where TPacket : Packet, new()
    {
        var Result = This;

        if (Source is IIsDeleted IsDeleted)
        {
            // Only a deleted source changes Status; otherwise the frame keeps its existing status
            // and is not reset to Normal.
            if (IsDeleted.GetPacketStatus() == PacketStatus.Deleted)
            {
                This.Final.Status = PacketStatus.Deleted;
            }
        }
        if (Source is ICreateDate CreateDate)
        {
            This.Final.Created.At = CreateDate.CreateDate;
        }
        if (Source is IModified Modified)
        {
            This.Final.Updated.At = Modified.Modified;
        }

        return Result;
    }

    /// <summary>
    /// Only a value equal to true gives Deleted; any other value gives Normal.
    /// </summary>
    public static PacketStatus GetPacketStatus(this IIsDeleted This) => This.IsDeleted == true ? PacketStatus.Deleted : PacketStatus.Normal;

    public static String GetAppointmentId(Int64? Id) => Frame.PrefixId("Calendar-Appointment", Id);

    public static String GetAppointmentEventType1Id(Int64? Id) => Frame.PrefixId("Calendar-EventType1", Id);

    public static String GetAppointmentEventType2Id(Int64? Id) => Frame.PrefixId("Calendar-EventType2", Id);

    public static String GetAppointmentPartyStatusId(Int64? Id) => Frame.PrefixId("Calendar-PartyStatus", Id);

    public static String GetAppointmentTypeId(Int64? Id) => Frame.PrefixId("Calendar-AppointmentType", Id);

    public static String GetAppointmentTypeCustomId(Int64? Id) => Frame.PrefixId("Calendar-AppointmentTypeCustom", Id);

    public static String GetUserId(Int64? Id) => Frame.PrefixId("Fee-User", Id);

    public static String GetFirmId(Int64? Id) => Frame.PrefixId("Contact-ContactProvider", Id);

    public static String GetLawSuitId(Int64? Id) => Frame.PrefixId("Matter", Id);

    public static String GetLawSuitCustomFieldValueId(Int64? Id) => Frame.PrefixId("MatterCustomFieldValue", Id);

    public static String GetLawSuitPartyId(Int64? Id) => Frame.PrefixId("MatterParty", Id);

    /// <summary>
    /// Returns null when Id is null, despite the non-nullable return type. Otherwise the law suit
    /// type id is added as an extra id part, so one phase id under two different types gives two
    /// different ids.
    /// </summary>
    public static String GetLawSuitPhaseType1Id(Int64? Id, Int64? LawSuitTypeId)
    {
        var Result = default(String);

        if (Id is not null)
        {
            Result = Frame.PrefixId("MatterPhaseType1", Id, $"{LawSuitTypeId}");
        }

        return Result!;
    }

    public static String GetLawSuitPhaseType2Id(Int64? Id) => Frame.PrefixId("MatterPhaseType2", Id);

    /// <summary>
    /// Uses AggregateId with the id as text instead of PrefixId; string interpolation turns a null
    /// Id into an empty string.
    /// </summary>
    public static String GetLawSuitTypeId(Int64? Id) => Frame.AggregateId("MatterType", $"{Id}");

    public static String GetLawSuitTypeCustomFieldAssignmentId(Int64? Id) => Frame.PrefixId("MatterTypeCustomFieldAssignment", Id);

    public static String GetFirmCustomFieldDefinitionId(Int64? Id) => Frame.PrefixId("Contact-ContactProviderCustomFieldDefinition", Id);

    public static String GetPartyId(Int64? Id) => Frame.PrefixId("Contact-Contact", Id);

    public static String GetPartyTypeId(Int64? Id) => Frame.PrefixId("PartyType", Id);

    public static String GetRecordId(Int64? Id) => Frame.PrefixId("Document", Id);

    public static String GetRecordFileId(Int64? Id) => Frame.PrefixId("File", Id);

    public static String GetRecordFolderId(Int64? Id) => Frame.PrefixId("BC-BillType", Id);

    /// <summary>
    /// The subtype is looked up first; if RecordType1Id is null, the type is found through the
    /// subtype's RecordType1Id. With a subtype, the folder path is type name then subtype name,
    /// with either name possibly null. With only a type, blank names are dropped. With neither, an
    /// empty component list is joined.
    /// </summary>
    public static String GetRecordTypeFolderStack(Int64? RecordType1Id, Int64? RecordType2Id, RecordType1ApiCache Cache1, RecordType2ApiCache Cache2)
    {
        var RTS2 = Cache2.ById.TryGetValue(RecordType2Id);
        var RTS1 = Cache1.ById.TryGetValue(RecordType1Id ?? RTS2?.RecordType1Id);
        var Components = Array.Empty<String?>();
        if (RTS2 is not null)
        {
            Components = [RTS1?.RecordTypeName, RTS2?.SubtypeName];
        }
        else if (RTS1 is not null)
        {
            Components = new[] { RTS1?.RecordTypeName }.WhereIsNotBlank().ToArray();
        }
        return FolderNames.JoinFolderName(Components);
    }

    /// <summary>
    /// Candidates are listed subtype first, blanks are dropped, and the first one left is returned.
    /// The RecordType1 id is used only when the RecordType2 id comes out blank.
    /// </summary>
    public static String GetRecordTypeId(Int64? RecordType1Id, Int64? RecordType2Id)
    {
        return new String?[]
        {
            GetRecordType2Id(RecordType2Id),
            GetRecordType1Id(RecordType1Id)
        }.WhereIsNotBlank().Coalesce()!;
    }

    public static String GetRecordType1Id(Int64? Id) => Frame.PrefixId("RecordType1", Id);

    public static String GetRecordType2Id(Int64? Id) => Frame.PrefixId("RecordType2", Id);

    public static String GetValueAddressId(Int64? Id) => Frame.PrefixId("ValueAddress", Id);

    public static String GetPartyPostalAddressId(Int64? Id) => Frame.PrefixId("Contact-ContactPostalAddress", Id);

    /// <summary>
    /// Extension block that adds an IsEmpty instance property to every Frame&lt;TPacket&gt;.
    /// </summary>
    extension<TPacket>(Frame<TPacket> This) where TPacket : Packet, new()
    {
        /// <summary>
        /// A created frame whose packet has no id: a blank packet that is not written.
        /// </summary>
        public Boolean IsEmpty => This.Id.IsBlank();
    }
}
