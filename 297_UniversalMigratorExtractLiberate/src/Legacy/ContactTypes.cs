/*
 * Maps a nullable numeric code to ContactType: 1 gives Unknown1, and any other value, null
 * included, gives Unknown.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy
{
    internal static class ContactTypes
    {
      public static ContactType Parse(System.Nullable<System.Int64> Input) => Input switch
      {
        1 => ContactType.Unknown1,
        _ => ContactType.Unknown
      };
    }
}
