/*
 * Maps stored numeric contact-type codes to the ContactType enum and exposes the full list of its
 * values.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal static class ContactTypes
{
	/// <summary>
	/// Built once from Enum.GetValues, so it holds every declared member, Unknown included, in the
	/// order that call returns them.
	/// </summary>
	public static ImmutableArray<ContactType> All { get; } = [.. Enum.GetValues<ContactType>()];

	/// <summary>
	/// The Int64 input is compared with each member cast to UInt32, so a negative value never
	/// matches. Like any unlisted code, it returns ContactType.Unknown.
	/// </summary>
	public static ContactType Parse(Int64 Value) => Value switch
	{
		(UInt32)ContactType.InsuranceCompany => ContactType.InsuranceCompany,
		(UInt32)ContactType.InsuranceAdjuster => ContactType.InsuranceAdjuster,
		(UInt32)ContactType.OpposingFirm => ContactType.OpposingFirm,
		(UInt32)ContactType.OpposingAttorney => ContactType.OpposingAttorney,
		(UInt32)ContactType.Hospital => ContactType.Hospital,
		(UInt32)ContactType.Doctor => ContactType.Doctor,
		(UInt32)ContactType.OriginatingFirm => ContactType.OriginatingFirm,
		(UInt32)ContactType.OriginatingAttorney => ContactType.OriginatingAttorney,
		(UInt32)ContactType.Employer => ContactType.Employer,
		(UInt32)ContactType.CaseManagementCompany => ContactType.CaseManagementCompany,
		(UInt32)ContactType.CaseManager => ContactType.CaseManager,
		_ => ContactType.Unknown,
	};
}
