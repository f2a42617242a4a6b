namespace CYNOVIA.Clio.Entities.Json;

public record BankAccountMerchantAccountMappingJson : JsonBase<long, BankAccountMerchantAccountMappingJson>
{
	public System.Nullable<long> Bank_Account_Id
	{
		get;
		init;
	}
	public string Merchant_Account_Id
	{
		get;
		init;
	}
	public string Merchant_Account_Name
	{
		get;
		init;
	}
	public System.Nullable<bool> Is_Cvv_Required
	{
		get;
		init;
	}
	public string Required_Fields
	{
		get;
		init;
	}

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Merchant_Account_Name);

	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		builder.Append(@"BankAccountMerchantAccountMappingJson");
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
		builder.Append(@"Bank_Account_Id = ");
		builder.Append((Bank_Account_Id).ToString());
		builder.Append(@", Merchant_Account_Id = ");
		builder.Append((Merchant_Account_Id));
		builder.Append(@", Merchant_Account_Name = ");
		builder.Append((Merchant_Account_Name));
		builder.Append(@", Is_Cvv_Required = ");
		builder.Append((Is_Cvv_Required).ToString());
		builder.Append(@", Required_Fields = ");
		builder.Append((Required_Fields));
		return true;
	}
	protected override System.Type EqualityContract => typeof(CYNOVIA.Clio.Entities.Json.BankAccountMerchantAccountMappingJson);
}
