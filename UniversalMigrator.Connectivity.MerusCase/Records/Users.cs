namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// One user of the firm, as the user list gives it.
/// </summary>
public record UserListJson : JsonRecord<long>
{
	public int? Is_Active { get; init; }
	public string? Initials { get; init; }
	public string? First_Name { get; init; }
	public string? Last_Name { get; init; }
	public string? UserName { get; init; }
	public string? Email { get; init; }
}

/// <summary>
/// The signed-in user: the user's own record and e-mail address.
/// </summary>
public record UserItemJson : JsonRecord
{
	public UserItemJsonUser? User { get; init; }
	public EmailJson? Email { get; init; }
}

public record UserItemJsonUser : JsonRecord<long>
{
	public long? Firm_Id { get; init; }
	public string? Full_Name { get; init; }
	public decimal? Default_Billing_Rate { get; init; }
}

/// <summary>
/// An e-mail account whose messages the service keeps.
/// </summary>
public record EmailAccountListJson : JsonRecord<long>;
