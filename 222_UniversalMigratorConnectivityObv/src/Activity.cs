/*
 * Two enums classify activities; ActivityCodeType also has NA, while only ActivityType has the
 * balance-setting entries and WriteOff.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Obvano;
public enum ActivityCodeType
{
    /// <summary>
    /// Unknown is value zero, so an unassigned field defaults to it.
    /// </summary>
    Unknown,
    NA,
    Fee,
    Cost,
    Payment,
    TrustDeposit,
    TrustDisbursement,
    TrustToStatement,
    RetainerDeposit,
    RetainerDisbursement,
    RetainerToStatement,
    LateCharge,
}

public enum ActivityType
{
    Unknown,
    Fee,
    Cost,
    Payment,
    TrustDeposit,
    TrustDisbursement,
    TrustToStatement,
    SetTrustBalance,
    RetainerDeposit,
    RetainerDisbursement,
    RetainerToStatement,
    SetRetainerBalance,
    LateCharge,
    WriteOff,
}
