/*
 * Maps a JSON reply that carries an error number, error text, an extra string and a success flag.
 * The JSON names come from the attributes. ToString prints all four values after any base-record
 * members.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;



namespace UniversalMigrator.Connectivity.NetDocuments;






internal record AjaxAuthResponseJson : JsonRecord
{
	[JsonPropertyName("errorNumber")]
	public long ErrorNumber { get; init; }
	[JsonPropertyName("errorText")]
	public string? ErrorText { get; init; } = String.Empty;
	[JsonPropertyName("extra")]
	public string? Extra { get; init; } = String.Empty;
	/// <summary>
	/// Defaults to false when the property is missing, so a reply without this field reads as not
	/// successful.
	/// </summary>
	[JsonPropertyName("success")]
	public bool Success { get; init; }




	#region Display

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
		builder.Append($"{nameof(ErrorNumber)} = {ErrorNumber.ToString()}, {nameof(ErrorText)} = {ErrorText}, {nameof(Extra)} = {Extra}, {nameof(Success)} = {Success.ToString()}");
		return true;
	}

	#endregion
}
