/*
 * Contact kind codes; a default-initialized value is Unknown, which is zero.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
        public enum ContactJsonType
	 {
		 Unknown = 0,
         Individual = 1,
         Company = 2,
         Organization = 3

    }
}
