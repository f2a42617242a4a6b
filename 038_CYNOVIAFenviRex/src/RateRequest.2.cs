using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

/// <summary>
/// Builds the create/update body for a rate. Each Optional property is only written when set, so
/// unset members are left out of the body rather than sent as null.
/// </summary>
public class RateRequest
	: RequestBase
{
	protected override dynamic? GetNextContent()
	{
		return new ExpandoObject()
			.AddProperty(this.Unit_Id, "links.unit")
			.AddProperty(this.Name, "name")
			.AddProperty(this.Rate, "rate")
			.AddProperty(this.CostRate, "costRate")
			.AddProperty(this.IncludesTax, "includesTax")
			.AddProperty(this.IsActive, "isActive", value: RequestBase.BoolValue, lowercaseString: true)
			.AddProperty(this.IsFixedFee, "isFixedFee", value: RequestBase.BoolValue, lowercaseString: true)
			.AddProperty(this.IsCustomRate, "isCustomRate", value: RequestBase.BoolValue, lowercaseString: true)
			;
	}

	public Optional<long?> Unit_Id { get; set; } = new Optional<long?>();
	public Optional<string?> Name { get; set; } = new Optional<string?>();
	public Optional<decimal?> Rate { get; set; } = new Optional<decimal?>();
	public Optional<decimal?> CostRate { get; set; } = new Optional<decimal?>();
	public Optional<bool?> IncludesTax { get; set; } = new Optional<bool?>();
	public Optional<bool?> IsActive { get; set; } = new Optional<bool?>();
	public Optional<bool?> IsFixedFee { get; set; } = new Optional<bool?>();
	public Optional<bool?> IsCustomRate { get; set; } = new Optional<bool?>();
}
