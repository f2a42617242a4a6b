/*
 * Maps the one-letter class code from a legacy row to CodeClass, ignoring case.
 */
using System;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
    internal class CodeClasses
    {
        public static CodeClass Parse(string Code)
        {
            // Letters not listed, including an empty string, fall to Unknown; a null Code throws
            // before the switch.
            return Code.ToUpperInvariant() switch
            {
                "A" => CodeClass.Attorney,
                "S" => CodeClass.Financial,
                "P" => CodeClass.Productivity,
                "C" => CodeClass.StaffCategory,
                "U" => CodeClass.User,
                "Q" => CodeClass.Unknown_Q,
                "R" => CodeClass.Unknown_R,
                _ => CodeClass.Unknown,
            };
        }
    }
}
