/*
 * A contact reference from matter edit JSON that also carries a referral fee percentage.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterEditJsonReferralInfo : ContactRefJson
{
    public decimal? Referral_Fee_Percentage { get; init; }
}
