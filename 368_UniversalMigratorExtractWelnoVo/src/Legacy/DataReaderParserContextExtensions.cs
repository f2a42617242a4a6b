/*
 * Adds helpers to DataReaderParserContext for the audit columns and for dates stored as
 * fixed-width text. The audit helpers read create_user_id, maint_user_id, create_date and
 * maint_date by default and accept another column name. The two-field TryParseCustomDateTime
 * builds on the one-field version by adding a day-fraction time to the parsed date.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using DateTime = System.DateTime;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal static partial class DataReaderParserContextExtensions
{
    extension(DataReaderParserContext This)
    {
        public string Created_By(string Field = "create_user_id")
        {
            return This.TryParseString(FieldName: Field);
        }

        public string Updated_By(string Field = "maint_user_id")
        {
            return This.TryParseString(FieldName: Field);
        }

        public DateTime? Created_At(string Field = "create_date")
        {
            return This.TryParseDateTime(FieldName: Field).OldIsNull();
        }

        public DateTime? Updated_At(string Field = "maint_date")
        {
            return This.TryParseDateTime(FieldName: Field).OldIsNull();
        }

        public DateTime? TryParseCustomDateTime(string FieldName)
        {
            DateTime? Return = null;

            var dateColumn = This.TryParseString(FieldName: FieldName);
            if (dateColumn is not null)
            {
                var dateColumnString = dateColumn.ToString();
                var dateColumnStringSpan = dateColumnString.AsSpan();
                // Only 14-character text is tried against DateTimeFormat with the current culture
                // (null provider); any other length, including empty, gives null.
                if (dateColumnStringSpan.Length == 14)
                {
                    // When the exact parse fails, a 14-character value that does not match
                    // comes back as null.
                    if (DateTime.TryParseExact(s: dateColumnStringSpan,
                        format: DateTimeFormat,
                        provider: null, style: System.Globalization.DateTimeStyles.None,
                        result: out var result))
                    {
                        Return = result;
                    }
                }
            }

            return Return;
        }

        public DateTime? TryParseCustomDateTime(string DateFromFieldName, string TimeFromFieldName)
        {
            DateTime? Return = null;

            var dateResult = This.TryParseCustomDateTime(FieldName: DateFromFieldName);
            if (dateResult is not null) // we need date, time can be null
            {
                var date = dateResult.Value;
                // The time column holds a fraction of a day, so 0.5 adds 12 hours and 0.25 adds 6.
                // A null time adds zero and leaves the parsed date as is, while a date that fails
                // to parse returns null without reading the time.
                var timeValue = This.TryParseDecimal(FieldName: TimeFromFieldName);
                var timeDoubleValue = (double?)timeValue ?? 0;
                var timeSpan = TimeSpan.FromDays(value: timeDoubleValue);
                Return = date + timeSpan;
            }

            return Return;
        }
    }
}
