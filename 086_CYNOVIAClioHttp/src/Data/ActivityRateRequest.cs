/*
 * Holds the optional fields of an activity rate and builds its body as an ExpandoObject, adding
 * the co-counsel contact id, contact id, flat-rate flag and rate under snake_case keys.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class ActivityRateRequest : RequestBase
{
    public Optional<long?> Co_Counsel_Contact_Id { get; set; } = new();
    public Optional<long?> Contact_Id { get; set; } = new();

    public Optional<bool?> Flat_Rate { get; set; } = new();
    public Optional<decimal?> Rate { get; set; } = new();

	protected override object GetNextContent() => new System.Dynamic.ExpandoObject()
        .AddProperty(Co_Counsel_Contact_Id, "co_counsel_contact_id")
        .AddProperty(Contact_Id, "contact_id")
        .AddProperty(Flat_Rate, "flat_rate")
        .AddProperty(Rate, "rate");
}
