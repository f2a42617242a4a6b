using System;

namespace UniversalMigrator.Extract.ActCrm.Legacy
{
    /// <summary>
    /// Values are implicit, so inserting or reordering members renumbers everything after them;
    /// append new kinds at the end if numbers are stored.
    /// </summary>
    internal enum CustomFieldDataType
    {
        /// <summary>
        /// Unknown is zero, so an uninitialized field reads as Unknown.
        /// </summary>
        Unknown,
        Bool,

        TextLine,
        TitleCaseTextLine,
        LowerCaseTextLine,
        UpperCaseTextLine,
        TextArea1,

        Url,

        Int32,
        Currency,
        Decimal,

        Date,
        Time,
        DateTime,

        AnnualEvent,
        PictureBinary,
        MonthlyEvent,

        Email,
        Phone,

        Int64,

        IdGuid,
        TypeGuid,

        Byte,
        Int16,

        Binary,
        Char,
        NChar,
        SmallDateTime,

        TextArea2,
        Xml,
        TimestampBytes,
    }
}
