/*
 * One insurance entry in a matter's party list, linking the adjuster, provider and insured party
 * as contact references.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterParticipatingContactListJsonInsurance : JsonRecord
{
    public ContactRefJson? Insurance_Adjuster { get; init; }
    public ContactRefJson? Insurance_Provider { get; init; }
    public ContactRefJson? Insured_Party { get; init; }
}
