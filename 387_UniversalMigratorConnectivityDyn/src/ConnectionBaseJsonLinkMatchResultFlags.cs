/*
 * Combinable bit flags: AllowReverseCheck is the union of both single-bit conditions, so its value
 * is 3.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase
{
    public enum ConnectionBaseJsonLinkMatchResultFlags
    {
        None = 0,
        AllowReverseCheckIfInverseIsValid = 1 << 0,
        AllowReverseCheckIfInverseIsBlank = 1 << 1,
        AllowReverseCheck = AllowReverseCheckIfInverseIsValid | AllowReverseCheckIfInverseIsBlank
    }
}
