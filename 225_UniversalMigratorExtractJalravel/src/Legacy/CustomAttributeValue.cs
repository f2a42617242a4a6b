using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Значение пользовательского атрибута     
/// </summary>
internal record CustomAttributeValue : LegacyRecord
{
    /// <summary>
    /// Идентификатор объекта     
    /// </summary>
    public required long ObjectId { get; init; }
    
    /// <summary>
    /// Имя пользовательского атрибута     
    /// </summary>
    public required string? Name { get; init; }
    
    /// <summary>
    /// Роль атрибута     
    /// </summary>
    public required string? Role { get; init; }
    
    /// <summary>
    /// Значение пользовательского атрибута     
    /// </summary>
    public required string? Value { get; init; }
    
    /// <summary>
    /// Shows the object id, name and role as one "id/name/role" label, with the attribute value
    /// beside it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue($"{ObjectId}/{Name}/{Role}", Value);

    /// <summary>
    /// Maps one row of CustomAttrs: ObjectsId becomes the object id, and the attribute name, type
    /// and value are read as optional strings.
    /// </summary>
    static CustomAttributeValue Parser(DataReaderParserContext Context) => new()
    {
        ObjectId = Context.Id("ObjectsId"),
        Name = Context.TryParseString("Attribute_"),
        Role = Context.TryParseString("Attribute_Type"),
        Value = Context.TryParseString("Attribute_Value")
    };
    
    /// <summary>
    /// Взятие всех значений пользовательских атрибутов     
    /// </summary>
    /// <param name="ConnectionString">Строка подключения</param>
    /// <param name="ConnectionType">Вид подключения</param>
    /// <param name="Token">Токен прерывания операции</param>
    public static IAsyncEnumerable<CustomAttributeValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync<CustomAttributeValue>(ConnectionString, ConnectionType, Parser, "SELECT * FROM CustomAttrs", Token);
}
