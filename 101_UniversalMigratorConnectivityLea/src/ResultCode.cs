/*
 * Outcome codes for service requests, numbered from 1, so a default zero value matches no member.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

using System.Runtime.Serialization;

/// <summary>
/// The explicit data namespace must match the service's for these values to deserialize.
/// </summary>
[DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
public enum ResultCode
{
    [EnumMember]
    Success = 1,

    [EnumMember]
    Failed = 2,

    [EnumMember]
    ServerError = 3,

    [EnumMember]
    AccessDenied = 4,
}
