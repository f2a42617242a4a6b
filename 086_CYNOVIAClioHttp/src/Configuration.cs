/*
 * Database settings; ChunkSize is a fixed 1,000 computed on every read.
 */
namespace CYNOVIA.Clio.Http
{
    public static partial class Configuration
    {
        public static partial class Database
        {
            public static int ChunkSize => 1_000;
        }
    }
}
