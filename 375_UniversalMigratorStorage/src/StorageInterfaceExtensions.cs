/*
 * Builds display strings and dates for packets from the optional interfaces they implement. Most
 * helpers gather candidate strings, trim them, drop blanks with WhereIsNotBlank, then join or
 * coalesce what remains. Several replace an all-blank result with a fixed placeholder such as
 * NoSubject or NoContent. The date helpers try explicit dates before falling back to creation time
 * or the current time.
 */
namespace UniversalMigrator.Storage;
public static class StorageInterfaceExtensions
{
    /// <summary>
    /// Collects the reference code, then the display order if the object also implements
    /// IDisplayOrder and the order is set, then the non-blank extra strings, and passes the
    /// non-blank parts to Coalesce.
    /// </summary>
    public static string ReferenceCode_Computed(this IReferenceCode This, params IEnumerable<string> Others)
    {
        var Output = new List<string>
        {
            This.ReferenceCode
        };

        if (This is IDisplayOrder O && O.DisplayOrder is {} DisplayOrder)
            Output.Add($"{DisplayOrder}");

        Output.Add(Others.WhereIsNotBlank());

        return Output.WhereIsNotBlank()
                     .Coalesce();
    }
    public static string NoCode                  => "NoCode";
    public static string NoSubject               => "NoSubject";
    public static string NoDescription           => "NoDescription";
    public static string NoContent               => "No content";
    public static string NoRole                  => "NoRole";

    public static long DisplayOrder_Computed(this IDisplayOrder? This)                  => This?.DisplayOrder ?? default;

    /// <summary>
    /// Precedence is IDate.Date, then the range's From, then its Till, then Created_At_Computed. If
    /// none of these is set the result can still be null.
    /// </summary>
    public static DateTimeOffset? Date_Computed<T>(this T This) where T : Packet
    {
        var Original = This.As<IDate>()?.Date;
        if (Original.HasValue) return Original;

        var D2 = This.As<IDateRange>()?.Date;
        var D3 = D2?.From ?? D2?.Till;
        if (D3.HasValue) return D3;


        return This.Created_At_Computed();
    }

    /// <summary>
    /// The inner call binds to the overload without parameters, not back to this one, because C#
    /// prefers a candidate that needs no default argument. A null result then falls back to
    /// Default, and after that to the current time.
    /// </summary>
    public static DateTimeOffset Date_Computed<T>(this T This, DateTimeOffset? Default = null) where T : Packet
        => This.Date_Computed()         ?? Default
                                        ?? DateTimeOffsets.Now;

    public static string ReferenceCodeAndSubject_Computed<T>(this T This) where T : IReferenceCode, ISubject
    {
        var Output = new[]
        {
            This.ReferenceCode.Trim(),
            This.Subject.Trim(),
        }.WhereIsNotBlank()
         .JoinSeparator();

        if (Output.IsBlank())
            Output = NoContent;

        return Output;
    }

    /// <summary>
    /// Getters run in order and stop at the first non-blank result, so later ones are never called.
    /// If all return blank the result is NoSubject; with no getters at all the loop never runs and
    /// DEFAULT_ID is returned.
    /// </summary>
    public static string Subject_Computed(IEnumerable<Func<string>> Values)
    {
        var Output = VirtualRecords.DEFAULT_ID;

        foreach (var Value in Values)
        {
            Output = Value();

            if (Output.IsNotBlank())
                break;
        }

        if (Output.IsBlank())
            Output = NoSubject;

        return Output;
    }

    /// <summary>
    /// Binds each selector to This, making it a getter with no parameters for the overload above.
    /// </summary>
    public static string Subject_Computed<T>(this T This, IEnumerable<Func<T, string>> Values)
        => Subject_Computed(Values.Select<Func<T, string>, Func<string>>(Value => () => Value(This)));

    /// <summary>
    /// Collapses the text to one line, squeezes repeated spaces, then ellipsizes it at MaxLength,
    /// or 50 when none is given.
    /// </summary>
    public static string GetOneLineDescription(this string? Input, int? MaxLength = null)
        => Input
          .AsSingleLine()
          .WithoutDuplicateSpaces()
          .EllipsizeRight(MaxLength ?? 50);

    /// <summary>
    /// Description is read only when Subject is blank and the object also implements IDescription.
    /// </summary>
    public static string Subject_Computed(this ISubject This)
        => Subject_Computed([
                                () => This.Subject.AsSingleLine().WithoutDuplicateSpaces(),
                                () => ((This as IDescription)?.Description).AsSingleLine().WithoutDuplicateSpaces(),
                            ]);

    /// <summary>
    /// Candidates in priority order are Subject, ReferenceCode, Default, then the NoCode literal,
    /// which is never blank.
    /// </summary>
    public static string SubjectOrReferenceCode_Computed<T>(this T This, string? Default = null) where T : ISubject, IReferenceCode
    {
        return new []
               {
                   This.Subject,
                   This.ReferenceCode,
                   Default,
                   NoCode
               }.WhereIsNotBlank()
                .Coalesce();
    }

    public static string Description_Computed<T>(this T This) where T : IDescription
    {
        var Output = This.Description.TrimSafe();

        if (Output.IsBlank())
            Output = NoDescription;

        return Output;
    }

    public static string Description_Or_Subject<T>(this T This) where T : IDescription, ISubject
        => new []
           {
               This.Description.TrimSafe(),
               This.Subject.TrimSafe(),
           }.WhereIsNotBlank()
            .Coalesce();

    public static string DescriptionAndLocation_Computed<T>(this T This) where T : IDescription, ILocation
        => new[]
           {
               This.Description_Computed(),
               This.Location
           }.WhereIsNotBlank()
            .JoinLine();

    public static string SubjectAndDescription_Computed<T>(this T This) where T : ISubject, IDescription
    {
        var Output = new[]
                     {
                         This.Subject.TrimSafe(),
                         This.Description.TrimSafe(),
                     }.WhereIsNotBlank()
                      .JoinLine();

        if (Output.IsBlank())
            Output = NoContent;

        return Output;
    }

    /// <summary>
    /// Uses the nullable Date_Computed, so a packet with no date gives an empty line that
    /// WhereIsNotBlank drops. Default replaces a result that is blank throughout.
    /// </summary>
    public static string DateSubjectAndDescription_Computed<T>(this T This, string? Default = null) where T : Packet, ISubject, IDescription, IDate
    {
        Default ??= NoContent;

        var Output = new []
                     {
                         $"{This.Date_Computed()}",
                         This.Subject.Trim(),
                         This.Description.Trim(),
                     }.WhereIsNotBlank()
                      .JoinLine();

        if (Output.IsBlank())
            Output = Default;

        return Output;
    }

    /// <summary>
    /// Each packet's block falls back to NoContent, so none is blank, and the blocks are joined by
    /// the fixed rule line.
    /// </summary>
    public static string DateSubjectDescription_Computed<T>(this IEnumerable<T> This) where T : Packet, ISubject, IDescription, IDate
    {
        const string Separator = "=====================================================";

        return This.Select(x => x.DateSubjectAndDescription_Computed())
                   .WhereIsNotBlank()
                   .Join(Separator);
    }
}
