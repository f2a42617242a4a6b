/*
 * Note permission levels numbered 0 to 4, with Unknown as the zero default.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public enum NotePermissions
    {
        Unknown = 0,
        Private = 1,
        Public = 2,
        AssignedFirmMembers = 3,
        PublicPlusSelectedUsersWhoCanEdit = 4
    }
}
