/*
 * Lists the data types a custom field can hold as fixed integers 0 to 9, with zero meaning
 * Unknown.
 */
namespace UniversalMigrator.Extract.SyleTec.Legacy
{
    using System;
    
    internal enum CustomField_DataType
    {
        Unknown = 0,
        Number = 1,
        Decimal = 2,
        Date = 3,
        YesNo = 4,
        String = 5,
        Lookup = 6,
        EmailAddress = 7,
        WebAddress = 8,
        Text = 9,
    }
}
