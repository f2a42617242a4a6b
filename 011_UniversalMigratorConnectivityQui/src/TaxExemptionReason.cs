/*
 * Enum for the customer "TaxExemptionReasonId" key; implicit values follow declaration order,
 * Unknown 0, FederGovernment 1, through DirectMail 12.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public enum TaxExemptionReason
    {
        Unknown,
        FederGovernment,
        StateGovernment,
        LocalGovernment,
        TribalGovernment,
        CharitableOrganization,
        ReligiousOrganization,
        EducationalOrganization,
        Hospital,
        Resale,
        DirectPayPermit,
        MultiplePointsOfUse,
        DirectMail
    }
}
