namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// The reading and writing half of the converter, by the cases its attributes list.
/// </summary>
public partial class GroupJsonStatusConverter
{
    public override GroupJsonStatus Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => EnumJsonConverterCases<GroupJsonStatusConverter, GroupJsonStatus>.Read(ref reader);

    public override void Write(Utf8JsonWriter writer, GroupJsonStatus value, JsonSerializerOptions options)
        => EnumJsonConverterCases<GroupJsonStatusConverter, GroupJsonStatus>.Write(writer, value);
}
