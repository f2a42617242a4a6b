/*
 * Body for the token request, holding grant type, code and client secret, each defaulting to
 * a.bo.ady().
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record AuthorizationRequestJson : global::System.DisplayRecord
{
	public string Grant_Type
	{
		get;
		init;
	} = a.bo.ady();

	public string Code
	{
		get;
		init;
	} = a.bo.ady();

	public string Client_Secret
	{
		get;
		init;
	} = a.bo.ady();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows grant type and code and leaves out the secret.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Grant_Type).Data.Add(Code);
	}
}
