/*
 * Lists the kinds of administrative data that can be requested one kind at a time, as the dataType
 * argument of QueryAdminData.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

using System.Runtime.Serialization;

/// <summary>
/// No explicit values are given, so members number from 0 in declaration order, with Undefined as
/// 0; inserting a member shifts every later number.
/// </summary>
[DataContract]
public enum AdminDataType
{
    [EnumMember]
    Undefined,
    [EnumMember]
    Commentaries,
    [EnumMember]
    Containers,
    [EnumMember]
    CriticalDateSchemes,
    [EnumMember]
    Providers,
    [EnumMember]
    Precedents,
    [EnumMember]
    FieldTranslations,
    [EnumMember]
    Tables,
    [EnumMember]
    Containers2,
    [EnumMember]
    SearchDefaultLocation,
    [EnumMember]
    SearchMapping,
    [EnumMember]
    InfoList,
    [EnumMember]
    Lists,
    [EnumMember]
    SearchMenu,
    [EnumMember]
    WordBill,
    [EnumMember]
    UpdatedMatterTypes,
    [EnumMember]
    MatterCategories,
    [EnumMember]
    BLFLMapping,
    [EnumMember]
    InfotrackMapping,
    [EnumMember]
    CriticalDateMapping,
}
