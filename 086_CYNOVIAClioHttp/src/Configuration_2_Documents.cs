/*
 * Document uploads allow at most five retries, exposed both as an internal constant and as a
 * public property.
 */
namespace CYNOVIA.Clio.Http
{
    public static partial class Configuration
    {
        public static partial class Documents
        {
            public static partial class Upload
            {
                internal const int MAX_RETRIES = 5;

                public static int MaxRetries => MAX_RETRIES;
            }
        }
    }
}
