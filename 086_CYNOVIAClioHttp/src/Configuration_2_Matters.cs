/*
 * Maximum text lengths used for validation: 64 for a picklist option name, 255 each for a matter
 * description and a note subject. Each const lets internal code use the value at compile time, and
 * the property exposes it publicly.
 */
namespace CYNOVIA.Clio.Http
{
    public static partial class Configuration
    {
        public static partial class CustomFieldDefinitionPicklistOptions
        {
            public static partial class Name
            {
                internal const int MAX_LENGTH = 64;

                public static int MaxLength => MAX_LENGTH;
            }
        }

        public static partial class Matters
        {
            public static partial class Description
            {
                internal const int MAX_LENGTH = 255;

                public static int MaxLength => MAX_LENGTH;
            }
        }

        public static partial class Notes
        {
            public static partial class Subject
            {
                internal const int MAX_LENGTH = 255;

                public static int MaxLength => MAX_LENGTH;
            }

            public static partial class Description
            {
                /// <summary>
                /// (1 &lt;&lt; 16) - 1 = 65536 - 1 = 65535 characters.
                /// </summary>
                internal const int MAX_LENGTH = (1 << 16) - 1;

                public static int MaxLength => MAX_LENGTH;
            }
        }
    }
}
