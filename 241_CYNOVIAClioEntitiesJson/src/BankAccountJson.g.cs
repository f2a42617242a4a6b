namespace CYNOVIA.Clio.Entities.Json;

public record BankAccountJson : JsonBase<long, BankAccountJson>
{
	public string Holder
	{
		get;
		init;
	}
	public string Name
	{
		get;
		init;
	}
	public string Institution
	{
		get;
		init;
	}
	public string Domicile_Branch
	{
		get;
		init;
	}
	public string Account_Number
	{
		get;
		init;
	}
	public string Transit_Number
	{
		get;
		init;
	}
	public string Swift
	{
		get;
		init;
	}
	public string Currency
	{
		get;
		init;
	}
	public decimal Balance
	{
		get;
		init;
	}
	public CYNOVIA.Clio.Entities.Json.BankAccountType Type
	{
		get;
		init;
	}
	public bool Default_Account
	{
		get;
		init;
	}
	public string General_Ledger_Number
	{
		get;
		init;
	}
	public string Clio_Payment_Page_Link
	{
		get;
		init;
	}
	public System.Data.IdReferenceJson<long, CYNOVIA.Clio.Entities.Json.UserJson> User
	{
		get;
		init;
	}
	public CYNOVIA.Clio.Entities.Json.BankAccountMerchantAccountMappingJson Clio_Payments_Merchant_Account_Mapping
	{
		get;
		init;
	}

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Prefix.Add($"{Currency}{Balance}").Data.Add(Name).Postfix.Add(Account_Number);

	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		builder.Append(@"BankAccountJson");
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
		builder.Append(@"Holder = ");
		builder.Append((Holder));
		builder.Append(@", Name = ");
		builder.Append((Name));
		builder.Append(@", Institution = ");
		builder.Append((Institution));
		builder.Append(@", Domicile_Branch = ");
		builder.Append((Domicile_Branch));
		builder.Append(@", Account_Number = ");
		builder.Append((Account_Number));
		builder.Append(@", Transit_Number = ");
		builder.Append((Transit_Number));
		builder.Append(@", Swift = ");
		builder.Append((Swift));
		builder.Append(@", Currency = ");
		builder.Append((Currency));
		builder.Append(@", Balance = ");
		builder.Append((Balance).ToString());
		builder.Append(@", Type = ");
		builder.Append((Type).ToString());
		builder.Append(@", Default_Account = ");
		builder.Append((Default_Account).ToString());
		builder.Append(@", General_Ledger_Number = ");
		builder.Append((General_Ledger_Number));
		builder.Append(@", Clio_Payment_Page_Link = ");
		builder.Append((Clio_Payment_Page_Link));
		builder.Append(@", User = ");
		builder.Append((User));
		builder.Append(@", Clio_Payments_Merchant_Account_Mapping = ");
		builder.Append((Clio_Payments_Merchant_Account_Mapping));
		return true;
	}
	protected override System.Type EqualityContract => typeof(CYNOVIA.Clio.Entities.Json.BankAccountJson);
}
