/*
 * Builds the body sent for an expense activity. Each Optional property is passed to AddProperty on
 * a fresh ExpandoObject together with the service's field name. The five id properties go under
 * links.* keys, with StringValue and true also passed.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using Nito.AsyncEx;

namespace CYNOVIA.FenviRex;

public class ExpenseActivityRequest
	: RequestBase
	{

	/// <summary>
	/// ImportExternalReferences is sent here, although ExpenseActivityJson has no field for reading
	/// it back.
	/// </summary>
	protected override object GetNextContent () =>
		new ExpandoObject()
			.AddProperty(Date, "date")
			.AddProperty(Description, "description")
			.AddProperty(Quantity, "quantity")
			.AddProperty(UnitPrice, "unitPrice")
			.AddProperty(UnitPriceIncludesTax, "unitPriceIncludesTax")
			.AddProperty(ImportExternalReferences, "importExternalReferences")
			.AddProperty(EnteredTimestamp, "enteredTimestamp")
			.AddProperty(Matter_Id, "links.action", StringValue, true)
			.AddProperty(CreatedBy_Participant_Id, "links.enteredByParticipant", StringValue, true)
			.AddProperty(Uom_Id, "links.uom", StringValue, true)
			.AddProperty(TaxCode_Id, "links.taxCode", StringValue, true)
			.AddProperty(IncomeAccount_Id, "links.incomeAccount", StringValue, true)
			;

	/// <summary>
	/// Every property starts as a new Optional instead of null, so GetNextContent never hands
	/// AddProperty a null Optional unless a caller assigns one.
	/// </summary>
	public Optional<DateTimeOffset?> Date { get; set; } = new();

	public Optional<string> Description { get; set; } = new();

	public Optional<decimal?> Quantity { get; set; } = new();

	public Optional<decimal?> UnitPrice { get; set; } = new();

	public Optional<bool?> UnitPriceIncludesTax { get; set; } = new();

	public Optional<string> ImportExternalReferences { get; set; } = new();

	public Optional<DateTimeOffset?> EnteredTimestamp { get; set; } = new();

	public Optional<long?> Matter_Id { get; set; } = new();

	public Optional<long?> CreatedBy_Participant_Id { get; set; } = new();

	public Optional<long?> Uom_Id { get; set; } = new();

	public Optional<long?> TaxCode_Id { get; set; } = new();

	public Optional<long?> IncomeAccount_Id { get; set; } = new();

	}
