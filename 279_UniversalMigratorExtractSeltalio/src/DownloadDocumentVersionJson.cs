/*
 * Holds the two signed download URLs read from a document version download response as immutable
 * JSON properties. Only SignedUrlV2 is added to the debugger display.
 */
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal record DownloadDocumentVersionJson : JsonRecord
{
	public String? SignedUrl
	{
		get => this.signedUrl;
		init => this.signedUrl = (value);
	}
	readonly String? signedUrl;

	public String? SignedUrlV2
	{
		get => this.signedUrlV2;
		init => this.signedUrlV2 = (value);
	}
	readonly String? signedUrlV2;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{ return (base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.SignedUrlV2)); }
}
