namespace UniversalMigrator.Wpf;

/// <summary>
/// How a module signs in: through a browser, a bot clicker, a token or user typed in, a CSV of
/// them, or a way of the module's own.
/// </summary>
public enum AuthenticationDataModelMode
{
	Browser,
	BotClicker,
	SessionToken,
	AccessToken,
	RefreshToken,
	ServiceToken,
	User,
	SessionTokenCsv,
	AccessTokenCsv,
	RefreshTokenCsv,
	ServiceTokenCsv,
	UserCsv,
	Csv,
	Custom,
}
