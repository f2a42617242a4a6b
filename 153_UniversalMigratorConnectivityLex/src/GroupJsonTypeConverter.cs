namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// The reading and writing half of the converter, by the cases its attributes list.
/// </summary>
public partial class GroupJsonTypeConverter
{
    public override GroupJsonType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => EnumJsonConverterCases<GroupJsonTypeConverter, GroupJsonType>.Read(ref reader);

    public override void Write(Utf8JsonWriter writer, GroupJsonType value, JsonSerializerOptions options)
        => EnumJsonConverterCases<GroupJsonTypeConverter, GroupJsonType>.Write(writer, value);
}
