namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// The reading and writing half of the converter, by the cases its attributes list.
/// </summary>
public partial class RecordStatusConverter
{
    public override RecordStatus Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => EnumJsonConverterCases<RecordStatusConverter, RecordStatus>.Read(ref reader);

    public override void Write(Utf8JsonWriter writer, RecordStatus value, JsonSerializerOptions options)
        => EnumJsonConverterCases<RecordStatusConverter, RecordStatus>.Write(writer, value);
}
