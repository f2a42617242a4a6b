/*
 * Address location codes, with Unknown as zero so an unset value defaults to Unknown.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public enum AddressLocation
    {
        Unknown = 0,
        Home = 1,
        Work = 2,
        Billing = 3,
        Mobile = 4,
        Other = 5

    }
}
