/*
 * Phone number kind codes numbered 0 to 10, with Unknown as the zero default.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public enum ContactPhoneNumberJsonKind
    {
		 Unknown = 0,
         Phone = 1,
         Fax = 2,
         Pager = 3,
         TTY = 4,
         Other = 5,
         Home = 6,
         FaxNumber = 7,
         Mobile = 8,
         Work = 9,
         /// <summary>
         /// Other_ is a separate value (10) from Other (5); the underscore keeps the names
         /// distinct.
         /// </summary>
         Other_ = 10
    }
}
