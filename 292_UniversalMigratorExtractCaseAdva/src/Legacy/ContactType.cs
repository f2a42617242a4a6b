/*
 * Lists the roles a contact can hold, such as insurer, opposing firm, doctor, union or client,
 * with Unknown as 0.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum ContactType
{
	Unknown,
	InsuranceCompany,
	InsuranceAdjuster,
	OpposingFirm,
	OpposingAttorney,
	Hospital,
	Doctor,
	OriginatingFirm,
	OriginatingAttorney,
	Employer,
	Union,
	UnionRep,
	Miscellaneous,
	CaseManager,
	CaseManagementCompany,
	Arbitrator,
	Client
}
