namespace UniversalMigrator.Connectivity.NetDocuments;

/// <remarks>
/// Dates can be specified using tags like %now+30d. <@%now+30d |[Matter]|0@/>
/// </remarks>
public record RelativeDateSearchValue : SearchValue
{
    /// <summary>
    /// The minimum date to search (inclusive). This is converted to "the days before now" e.g. %now-20d.
    /// </summary>
    // However you seem to be able to pass 0 to signify 'now'
    // And you can even use a negative number, in which case its 'from the other direction'
    // eg. %now+10d
    public long From { init; get; }
    /// <summary>
    /// The maximum date to search (inclusive). This is converted to "the days after now" e.g. %now+30d.
    /// Date indicator. Specify "%now[+|-]thresholddays" to filter based on a relative date 
    /// </summary>
    public long Till { init; get; }

    /// <summary>
    /// Non-negative offsets need an explicit '+' so zero reads as "+0". A negative value already
    /// carries its '-' sign, e.g. -20 gives "-20".
    /// </summary>
    private static string Offset(long Value) 
    {
        if (Value >= 0)
        {
            return $"+{Value}";
        }
        return $"{Value}"; //nd will just work it out smh
    }

    /// <summary>
    /// From and Till are each signed offsets from now. From = -20 and Till = 30 give the DateNow
    /// token then "-20", the delimiter, then the DateNow token and "+30".
    /// </summary>
    public override string GetSearchString()
    {
        string From = Offset(this.From);
        string Till = Offset(this.Till);
        return Punctuation.DateNow + From + Punctuation.DateDelimiter + Punctuation.DateNow + Till;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(RelativeDateSearchValue));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        // Print properties
        builder.Append("From = ");
        builder.Append(From.ToString());
        builder.Append(", Till = ");
        builder.Append(Till.ToString());

        return true;
    }
}
