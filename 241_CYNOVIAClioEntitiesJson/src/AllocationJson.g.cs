namespace CYNOVIA.Clio.Entities.Json;

public record AllocationJson : JsonBase<long, AllocationJson>
{
	public System.Nullable<System.DateTimeOffset> Date
	{
		get;
		init;
	}
	public decimal Amount
	{
		get;
		init;
	}
	public bool Interest
	{
		get;
		init;
	}
	public System.Nullable<System.DateTimeOffset> Voided_At
	{
		get;
		init;
	}
	public string Description
	{
		get;
		init;
	}
	public bool Has_Online_Payment
	{
		get;
		init;
	}
	public bool Destroyable
	{
		get;
		init;
	}
	public System.Data.IdReferenceJson<long, CYNOVIA.Clio.Entities.Json.BillJson> Bill
	{
		get;
		init;
	}
	public System.Data.IdReferenceJson<long, CYNOVIA.Clio.Entities.Json.BankAccountJson> Source_Bank_Account
	{
		get;
		init;
	}
	public System.Data.IdReferenceJson<long, CYNOVIA.Clio.Entities.Json.BankAccountJson> Destination_Bank_Account
	{
		get;
		init;
	}
	public System.Data.IdReferenceJson<long, CYNOVIA.Clio.Entities.Json.MatterJson> Matter
	{
		get;
		init;
	}
	public System.Data.IdReferenceJson<long, CYNOVIA.Clio.Entities.Json.ContactJson> Contact
	{
		get;
		init;
	}
	public CYNOVIA.Clio.Entities.Json.PolymorphicObjectJson Parent
	{
		get;
		init;
	}

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Amount).Data.Add(Description);

	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		builder.Append(@"AllocationJson");
		builder.Append(@" { ");
		if(PrintMembers(builder))
			builder.Append(@" ");
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if(base.PrintMembers(builder))
			builder.Append(@", ");
		builder.Append(@"Date = ");
		builder.Append((Date).ToString());
		builder.Append(@", Amount = ");
		builder.Append((Amount).ToString());
		builder.Append(@", Interest = ");
		builder.Append((Interest).ToString());
		builder.Append(@", Voided_At = ");
		builder.Append((Voided_At).ToString());
		builder.Append(@", Description = ");
		builder.Append((Description));
		builder.Append(@", Has_Online_Payment = ");
		builder.Append((Has_Online_Payment).ToString());
		builder.Append(@", Destroyable = ");
		builder.Append((Destroyable).ToString());
		builder.Append(@", Bill = ");
		builder.Append((Bill));
		builder.Append(@", Source_Bank_Account = ");
		builder.Append((Source_Bank_Account));
		builder.Append(@", Destination_Bank_Account = ");
		builder.Append((Destination_Bank_Account));
		builder.Append(@", Matter = ");
		builder.Append((Matter));
		builder.Append(@", Contact = ");
		builder.Append((Contact));
		builder.Append(@", Parent = ");
		builder.Append((Parent));
		return true;
	}
	protected override System.Type EqualityContract => typeof(CYNOVIA.Clio.Entities.Json.AllocationJson);
}
