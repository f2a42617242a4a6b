namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// The type discriminators of the polymorphic participant records: each is the name of the kind.
/// </summary>
public static class TypeDiscriminator
{
	public const string Null = nameof(Null);
	public const string User = nameof(User);
	public const string Contact = nameof(Contact);
	public const string ExternalUser = nameof(ExternalUser);
	public const string Account_Card = nameof(Account_Card);
	public const string Client_Account = nameof(Client_Account);
	public const string Client_Trust_Account = nameof(Client_Trust_Account);
}
