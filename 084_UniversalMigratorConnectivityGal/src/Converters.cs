/*
 * Converts dates to and from longs whose decimal digits read yyyyMMdd.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public static class Converters
{
    public static DateTime? FromLongDate(long? Value)
    {
        DateTime? result = null;

        string text = $"{Value}";

        // Only eight-digit text is parsed, so null, which gives empty text, and 0 both return
        // null.
        if (text.Length == 8)
        {
            int year = int.Parse(text.Substring(0, 4));
            int month = int.Parse(text.Substring(4, 2));
            int day = int.Parse(text.Substring(6, 2));

            // A month or day that is out of range makes this constructor throw.
            result = new DateTime(year, month, day);
        }

        return result;
    }

    /// <summary>
    /// The offset is first converted to UTC, so the UTC calendar day is stored, which can differ
    /// from the local day.
    /// </summary>
    public static long ToLongDate(DateTimeOffset? Value) => ToLongDate(Value?.UtcDateTime);

    public static long ToLongDate(DateTime? Value)
    {
        long result = 0;

        if (Value is DateTime date)
        {
            result = ToLongDate(date.ToDateOnly());
        }

        return result;
    }

    public static long ToLongDate(DateOnly? Value)
    {
        // A null date gives 0, which FromLongDate turns back into null.
        long result = 0;

        if (Value is DateOnly date)
        {
            string text = $"{date.Year:0000}{date.Month:00}{date.Day:00}";

            result = text.Parse().AsLong().GetValue();
        }

        return result;
    }
}
