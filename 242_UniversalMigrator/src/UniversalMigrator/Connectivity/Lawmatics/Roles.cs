/*
 * Fixed role identifiers; Admin is built from its constant string once, at static initialization.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public static class Roles
    {
        public static System.RegionalizedString Admin { get; }
            = "66CD55C3-39B5-48E0-AF34-9E3DC2157DF5".AsText();
    }
}
