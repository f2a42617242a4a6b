/*
 * Turns a text label into an EntityType. The input is upper-cased with the invariant culture and
 * then compared, in order, against strings returned by a.cj methods. Anything unmatched becomes
 * Unknown.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
    internal static class EntityTypes
    {
        public static EntityType Parse(string Input)
        {
            // A null Input throws NullReferenceException here, because ToUpperInvariant is called
            // on it directly.
            switch (Input.ToUpperInvariant())
            {
                case var value when value == global::a.cj.anh():
                    return EntityType.Customer;
                case var value when value == global::a.cj.ani():
                    return EntityType.Employee;
                case var value when value == global::a.cj.anj():
                    return EntityType.OtherName;
                case var value when value == global::a.cj.ank():
                    return EntityType.Vendor;
                default:
                    return EntityType.Unknown;
            }
        }
    }
}
