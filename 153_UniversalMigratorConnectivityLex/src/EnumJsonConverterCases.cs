using System.Reflection;

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// Reads and writes T by the <see cref="GenerateEnumJsonConverterCaseAttribute{T}"/> cases that
/// TConverter carries.
/// </summary>
internal static class EnumJsonConverterCases<TConverter, T>
    where T : struct, Enum
{
    private static readonly ImmutableArray<GenerateEnumJsonConverterCaseAttribute<T>> Cases =
        [.. typeof(TConverter).GetCustomAttributes<GenerateEnumJsonConverterCaseAttribute<T>>()];

    /// <summary>
    /// The member whose text the reader holds; null or a text that no case names reads as the
    /// default member (e.g. Unknown).
    /// </summary>
    public static T Read(ref Utf8JsonReader Reader)
        => Reader.GetString() is { } Text && Cases.FirstOrDefault(x => x.Json == Text) is { } Case ? Enum.Parse<T>(Case.Name) : default;

    /// <summary>
    /// Writes the member's text; a member that no case names is written as null.
    /// </summary>
    public static void Write(Utf8JsonWriter Writer, T Value)
    {
        var Name = Value.ToString();
        if (Cases.FirstOrDefault(x => x.Name == Name) is { } Case)
            Writer.WriteStringValue(Case.Json);
        else
            Writer.WriteNullValue();
    }
}
