// The text of these tables is not in this repository: the prefixes of the ids the agents make, the
// value put where a source value is missing, the names of the invoice parties, folders and file
// type, the comments on ledger entries and the creator put in place of an unknown one, the labels of
// a court's addresses, and the names and kinds of the custom objects' fields. Each constant or
// accessor gives its own name.

namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// Collects the string constants that the agents of this namespace use, grouped into small static
/// classes. Every value is its own identifier through nameof, so Roles.BillTo is "BillTo". All are
/// compile-time constants except FolderNames.InvoicesFolder, which is a method. No class holds
/// state, so they can be read in any order.
/// </summary>
internal static class VALUES
{
	/// <summary>
	/// Nested in VALUES, so callers write VALUES.Static_.Nothing. The trailing underscore belongs
	/// to the class name and not to any value.
	/// </summary>
	internal static class Static_
	{
		/// <summary>
		/// The value is the non-empty text "Nothing", so string.IsNullOrEmpty(Nothing) is false.
		/// </summary>
		public const string Nothing = nameof(Nothing);
		public const string Merus_ActivityList = nameof(Merus_ActivityList);
		public const string Merus_Case_Category = nameof(Merus_Case_Category);
		public const string Merus_Court = nameof(Merus_Court);
		public const string Merus_CustomField = nameof(Merus_CustomField);
		public const string Merus_CustomFieldValue = nameof(Merus_CustomFieldValue);
		public const string Merus_PartyGroup = nameof(Merus_PartyGroup);
		public const string Merus_PeopleType = nameof(Merus_PeopleType);
	}
}

/// <summary>
/// Two party role names, "Attn" and "BillTo". As constants they can serve as switch case labels.
/// </summary>
internal static class Roles
{
	public const string Attn = nameof(Attn);
	public const string BillTo = nameof(BillTo);
}

/// <summary>
/// The values are "Cache" and "Invoice" with no separator, so any joining character between a
/// prefix and an id must come from the caller.
/// </summary>
internal static class MerusPrefixes
{
	public const string Cache = nameof(Cache);
	public const string Invoice = nameof(Invoice);
}

internal static class FolderNames
{
	/// <summary>
	/// A method rather than a constant: each call returns "InvoicesFolder", but the result cannot
	/// appear in a const, an attribute argument or a case label.
	/// </summary>
	public static string InvoicesFolder() => nameof(InvoicesFolder);
}

internal static class FileExtensions
{
	/// <summary>
	/// The value is "Pdf", with no leading dot and in that letter case.
	/// </summary>
	public const string Pdf = nameof(Pdf);
}

internal static class Settings
{
	/// <summary>
	/// Each value equals its own name, so GenericUnknown and MerusCaseUnknown are distinct strings
	/// that compare unequal.
	/// </summary>
	public const string GenericUnknown = nameof(GenericUnknown);
	public const string Imported = nameof(Imported);
	public const string MarkedForImportButRejectedInApi = nameof(MarkedForImportButRejectedInApi);
	public const string MerusCaseUnknown = nameof(MerusCaseUnknown);
}

internal static class Converter
{
	/// <summary>
	/// Five address labels in the order primary, alternative, alternative 2, tertiary 1 and
	/// tertiary 2. Their values all differ, so each label stays distinct when used as a key.
	/// </summary>
	public const string PrimaryAddressLabel = nameof(PrimaryAddressLabel);
	public const string AlternativeAddressLabel = nameof(AlternativeAddressLabel);
	public const string Alternative2AddressLabel = nameof(Alternative2AddressLabel);
	public const string Tertiary1AddressLabel = nameof(Tertiary1AddressLabel);
	public const string Tertiary2AddressLabel = nameof(Tertiary2AddressLabel);
}

internal static class CustomFieldDefinitions
{
	/// <summary>
	/// Amount and the Amount_ variants are separate constants with distinct values; for example,
	/// "Amount_Lien" differs from "Amount".
	/// </summary>
	public const string Adjustments = nameof(Adjustments);
	public const string Amount = nameof(Amount);
	public const string Amount_Demand = nameof(Amount_Demand);
	public const string Amount_Lien = nameof(Amount_Lien);
	public const string Amount_Paid = nameof(Amount_Paid);
	public const string Date = nameof(Date);
	public const string Description = nameof(Description);
}

internal static partial class CustomObjectDefinitions
{
	/// <summary>
	/// CustomObjectDefinitions is partial, so further members may be declared elsewhere in this
	/// namespace and assembly. Every value here repeats its identifier character for character.
	/// </summary>
	public const string CheckListValue_LongTerm = nameof(CheckListValue_LongTerm);
	public const string CheckListValue_ShortTerm = nameof(CheckListValue_ShortTerm);
	public const string CustomFieldDamage_ActualSettlement = nameof(CustomFieldDamage_ActualSettlement);
	public const string CustomFieldDamage_DamageAmount = nameof(CustomFieldDamage_DamageAmount);
	public const string CustomFieldDamage_Deductible = nameof(CustomFieldDamage_Deductible);
	public const string CustomFieldDamage_EstimatedValue = nameof(CustomFieldDamage_EstimatedValue);
	public const string CustomFieldDamage_FilesInDispute = nameof(CustomFieldDamage_FilesInDispute);
	public const string CustomFieldDamage_OtherDamagesName = nameof(CustomFieldDamage_OtherDamagesName);
	public const string CustomFieldDamage_PolicyLimits = nameof(CustomFieldDamage_PolicyLimits);
	/// <summary>
	/// The double underscore in names such as this one is kept in the value,
	/// "CustomFieldValueId_carrierClaimNumber__injury".
	/// </summary>
	public const string CustomFieldValueId_carrierClaimNumber__injury = nameof(CustomFieldValueId_carrierClaimNumber__injury);
	public const string CustomFieldValueId_dateOfInjury__injury = nameof(CustomFieldValueId_dateOfInjury__injury);
	public const string CustomFieldValueId_eamsCaseNumber__injury = nameof(CustomFieldValueId_eamsCaseNumber__injury);
	/// <summary>
	/// injuryDescription1 through injuryDescription10 are ten separate constants, and the Picklist
	/// variant of 1 has its own value besides.
	/// </summary>
	public const string CustomFieldValueId_injuryDescription10__injury = nameof(CustomFieldValueId_injuryDescription10__injury);
	public const string CustomFieldValueId_injuryDescription1Picklist__injury = nameof(CustomFieldValueId_injuryDescription1Picklist__injury);
	public const string CustomFieldValueId_injuryDescription1__injury = nameof(CustomFieldValueId_injuryDescription1__injury);
	public const string CustomFieldValueId_injuryDescription2__injury = nameof(CustomFieldValueId_injuryDescription2__injury);
	public const string CustomFieldValueId_injuryDescription3__injury = nameof(CustomFieldValueId_injuryDescription3__injury);
	public const string CustomFieldValueId_injuryDescription4__injury = nameof(CustomFieldValueId_injuryDescription4__injury);
	public const string CustomFieldValueId_injuryDescription5__injury = nameof(CustomFieldValueId_injuryDescription5__injury);
	public const string CustomFieldValueId_injuryDescription6__injury = nameof(CustomFieldValueId_injuryDescription6__injury);
	public const string CustomFieldValueId_injuryDescription7__injury = nameof(CustomFieldValueId_injuryDescription7__injury);
	public const string CustomFieldValueId_injuryDescription8__injury = nameof(CustomFieldValueId_injuryDescription8__injury);
	public const string CustomFieldValueId_injuryDescription9__injury = nameof(CustomFieldValueId_injuryDescription9__injury);
	public const string CustomFieldValueId_locationOfInjury__injury = nameof(CustomFieldValueId_locationOfInjury__injury);
	public const string CustomFieldValueId_occupationAtTimeOfInjury__injury = nameof(CustomFieldValueId_occupationAtTimeOfInjury__injury);
	public const string CustomFieldValueId_whyAndHowInjuryOccurred__injury = nameof(CustomFieldValueId_whyAndHowInjuryOccurred__injury);
	/// <summary>
	/// BodyPart, BodyPart2 and BodyPartPicklist1 to 4 give six distinct values, and callers pick
	/// one by its constant.
	/// </summary>
	public const string CustomObjectCustomFieldDefininition_BodyPart = nameof(CustomObjectCustomFieldDefininition_BodyPart);
	public const string CustomObjectCustomFieldDefininition_InjuryDate = nameof(CustomObjectCustomFieldDefininition_InjuryDate);
	/// <summary>
	/// One constant per weekday from Monday to Sunday, listed alphabetically rather than in week
	/// order.
	/// </summary>
	public const string CustomObjectCustomFieldDefinitinion_AccomodationFriday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationFriday);
	public const string CustomObjectCustomFieldDefinitinion_AccomodationMonday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationMonday);
	public const string CustomObjectCustomFieldDefinitinion_AccomodationSaturday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationSaturday);
	public const string CustomObjectCustomFieldDefinitinion_AccomodationSunday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationSunday);
	public const string CustomObjectCustomFieldDefinitinion_AccomodationThursday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationThursday);
	public const string CustomObjectCustomFieldDefinitinion_AccomodationTuesday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationTuesday);
	public const string CustomObjectCustomFieldDefinitinion_AccomodationWednesday = nameof(CustomObjectCustomFieldDefinitinion_AccomodationWednesday);
	public const string CustomObjectCustomFieldDefinitinion_Facility = nameof(CustomObjectCustomFieldDefinitinion_Facility);
	public const string CustomObjectCustomFieldDefinition_Accomodation = nameof(CustomObjectCustomFieldDefinition_Accomodation);
	public const string CustomObjectCustomFieldDefinition_BodyPart2 = nameof(CustomObjectCustomFieldDefinition_BodyPart2);
	public const string CustomObjectCustomFieldDefinition_BodyPartPicklist1 = nameof(CustomObjectCustomFieldDefinition_BodyPartPicklist1);
	public const string CustomObjectCustomFieldDefinition_BodyPartPicklist2 = nameof(CustomObjectCustomFieldDefinition_BodyPartPicklist2);
	public const string CustomObjectCustomFieldDefinition_BodyPartPicklist3 = nameof(CustomObjectCustomFieldDefinition_BodyPartPicklist3);
	public const string CustomObjectCustomFieldDefinition_BodyPartPicklist4 = nameof(CustomObjectCustomFieldDefinition_BodyPartPicklist4);
	public const string CustomObjectCustomFieldDefinition_Laterality = nameof(CustomObjectCustomFieldDefinition_Laterality);
	/// <summary>
	/// The FieldKind_ constants name four kinds: CheckList, IdentifierText, MatterLink and YesNo.
	/// </summary>
	public const string FieldKind_CheckList = nameof(FieldKind_CheckList);
	public const string FieldKind_IdentifierText = nameof(FieldKind_IdentifierText);
	public const string FieldKind_MatterLink = nameof(FieldKind_MatterLink);
	public const string FieldKind_YesNo = nameof(FieldKind_YesNo);
	/// <summary>
	/// FieldName_ values such as "FieldName_Pip" keep the prefix, so they never equal a bare name
	/// like "Pip".
	/// </summary>
	public const string FieldName_Disability = nameof(FieldName_Disability);
	public const string FieldName_Length = nameof(FieldName_Length);
	public const string FieldName_OtherParty = nameof(FieldName_OtherParty);
	public const string FieldName_OwnVehicle = nameof(FieldName_OwnVehicle);
	public const string FieldName_Pip = nameof(FieldName_Pip);
	/// <summary>
	/// Two field types, "FieldType_Common" and "FieldType_LengthBased". FieldName_Length is a
	/// separate field name and not one of these types.
	/// </summary>
	public const string FieldType_Common = nameof(FieldType_Common);
	public const string FieldType_LengthBased = nameof(FieldType_LengthBased);
}
