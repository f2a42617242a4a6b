/*
 * Holds an authorization code together with the session login result. The debugger view adds only
 * the code to the base display. ToString prints both members after any base-record members.
 */
using System.Text;



namespace UniversalMigrator.Connectivity.NetDocuments;






public record AuthCodeResponse : DisplayRecord
{
	public required string Code { get; init; }
	public required SessionLoginResult SessionAuth { get; init; }



	#region Display

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Code);


	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		if (PrintMembers(builder)) { builder.Append(' '); }
		builder.Append('}');
		return builder.ToString();
	}


	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) { builder.Append(", "); }
		builder.Append($"{nameof(Code)} = {Code}, {nameof(SessionAuth)} = {SessionAuth}");
		return true;
	}

	#endregion
}
