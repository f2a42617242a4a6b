/*
 * Builds a damage request body as an ExpandoObject, passing each Optional property to AddProperty
 * with its JSON key; RequestBase hands the result out through ICustomContent.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;
public class DamageRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddProperty(Matter_Id, "matter_id")
            .AddProperty(Amount, "amount")
            .AddProperty(Description, "description")
            .AddProperty(Type, "damage_type", LowerStringValue, ignoreNull: true);
    public Optional<long?> Matter_Id { get; set; } = new Optional<long?>();
    public Optional<decimal?> Amount { get; set; } = new Optional<decimal?>();
    public Optional<string?> Description { get; set; } = new Optional<string?>();
    public Optional<DamageJsonType> Type { get; set; } = new Optional<DamageJsonType>();
}
