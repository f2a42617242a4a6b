/*
 * Converts the raw long stored in a numeric custom field into a typed value chosen by its legacy
 * long type. Decimal and Money values are stored in hundredths, so 12345 becomes 123.45m. Percent
 * becomes a double fraction, so 50 becomes 0.5. None and Dollars stay as the long. Dates, SSNs and
 * federal ids go through private parsers. A null input or an unknown type gives null.
 */
using System;
using System.Globalization;
using UniversalMigrator.Extract.ContactEase.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Agents;

internal class CustomFieldValueHelper
{
    internal static object? GetCustomFieldValue(long? Value, CustomLongType Type)
    {
        object? customFieldValue = null;

        if (Value != null)
        {
            var
                customFieldNumber = Value.GetValueOrDefault();

            customFieldValue = Type switch
            {
                CustomLongType.None => customFieldNumber,
                CustomLongType.Decimal => customFieldNumber / 100.0m,
                CustomLongType.Money => customFieldNumber / 100.0m,
                CustomLongType.Dollars => customFieldNumber,
                CustomLongType.Date => GetDate(customFieldNumber),
                CustomLongType.SocialSecurityNumber => GetSsn(customFieldNumber),
                CustomLongType.Percent => customFieldNumber / 100d,
                CustomLongType.FederalIdNumber => GetTin(customFieldNumber),
                _ => default(object?),
            };
        }

        return customFieldValue;
    }

    private static DateOnly? GetDate(long Number)
    {
        DateOnly? result = default;

        // The number's digits must read as yyyyMMdd in the invariant culture. Anything else, such
        // as 0 or a seven-digit value, gives null.
        if (DateOnly.TryParseExact($"{Number}", "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateOnly date))
        {
            result = date;
        }

        return result;
    }

    private static string GetSsn(long Number)
    {
        // The format pads to nine digits, so 1234567 becomes "001234567". A negative number gives
        // a longer string.
        var
            pInput = $"{Number:000000000}";
            var result = pInput;

        // 123456789 becomes "123-45-6789". Negative or longer values fall through and are returned
        // as the padded digits.
        if (pInput.Length is 9 && Number > 0)
        {
            result = $"{pInput[..3]}-{pInput[3..5]}-{pInput[5..]}";
        }
        else if (Number is 0)
        {
            result = "";
        }

        return result;
    }

    private static string GetTin(long Number)
    {
        var
            pInput = $"{Number:000000000}";
            var result = pInput;

        if (pInput.Length is 9)
        {
            // Splits after two digits, so 123456789 becomes "12-3456789".
            result = $"{pInput[..2]}-{pInput[2..]}";
        }

        return result;
    }

    private static string? FormatPercent(string? Input)
    {
        var
            result = Input;

        // Appends a percent sign only when the whole input parses as an int. For example, "15"
        // becomes "15%", and other text is returned as it is.
        if (int.TryParse(Input, out var pInput))
        {
            result = $"{pInput}%";
        }

        return result;
    }

    private static string? FormatFederalId(string? Input)
    {
        var
            result = Input;

        // Inputs of three or more characters get a dash after the first two.
        if (Input!.Length >= 3)
        {
            result = $"{Input[..2]}-{Input[2..]}";
        }

        return result;
    }

}
