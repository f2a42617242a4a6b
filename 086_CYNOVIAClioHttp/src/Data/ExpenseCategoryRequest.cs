/*
 * Builds an expense category request body as an ExpandoObject from Optional properties, each
 * passed with its JSON key.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;
public class ExpenseCategoryRequest : RequestBase
{
    protected override object GetNextContent() =>
        new ExpandoObject()
            .AddIdProperty(Utbms_Code_Id, "utbms_code")
            .AddProperty(Entry_Type, "entry_type", LowerStringValue, ignoreNull: true)
            .AddProperty(Name, "name")
            .AddProperty(Rate, "rate");
    public Optional<ExpenseCategoryJsonType> Entry_Type { get; set; } = new();
    public Optional<string> Name { get; set; } = new();
    public Optional<decimal?> Rate { get; set; } = new();
    public Optional<long?> Utbms_Code_Id { get; set; } = new();
}
