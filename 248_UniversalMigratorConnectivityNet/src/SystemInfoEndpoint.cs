/*
 * Fetches the service's system info and uses its document and folder limits to rewrite names and
 * extensions into accepted forms. RefreshAsync downloads the info and stores it in Cache. GetAsync
 * returns Cache, or calls RefreshAsync on first use, so later sanitizer calls reuse that one
 * download. The file name and folder name sanitizers both go through FixName with the prohibited
 * values and length limit for their kind. The tuple overload sanitizes the name and extension
 * separately, then reconciles them.
 */
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.NetDocuments;

public partial class SystemInfoEndpoint : Endpoint
{
	public SystemInfoEndpoint(ApiClient Client) : base(Client) { }

	/// <summary>
	/// Null until RefreshAsync first succeeds; each RefreshAsync call replaces it.
	/// </summary>
	protected SystemInfoJson? Cache { get; set; }

	public async Task<SystemInfoJson> RefreshAsync(CancellationToken Token = default)
	{
		var builderUrl = this.ApiClient.Application.Shard.ApiHost.AbsoluteUri(this.ApiEndpoints.V3SystemInfoApiUrl);
		// A null response throws NoNullAllowedException via ThrowIfNullAsync, so Cache is never
		// set to null here.
		var result = await this.ApiClient.AcceptJsonAsync<SystemInfoJson>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(builderUrl),
			Token).ThrowIfNullAsync();

		this.Cache = result;
		return result;
	}

	public async Task<SystemInfoJson> GetAsync(CancellationToken Token = default)
	{
		var result = this.Cache;
		if (result is null)
			result = await this.RefreshAsync(Token);
		return result;
	}

	public async Task<string> SanitizeProfileAttributeKeyAsync(string Input, CancellationToken Token = default)
	{
		return Input.Replace(this.ProfileAttributeProhibitedString, this.ProfileAttributeReplacement, StringComparison.InvariantCultureIgnoreCase);
	}

	[GeneratedRegex(@"^[0-9a-zA-Z]+$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
	private static partial Regex ExtensionFormatRegex { get; }

	public async Task<string> SanitizeFileExtensionAsync(string Extension, CancellationToken Token = default)
	{
		var result = Extension;

		var info = await this.GetAsync(Token);

		const string indicatorFileExtension = "typ";

		// A blank extension becomes "typ". An extension that fails the alphanumeric pattern also
		// becomes "typ": for example, "tar.gz" fails because of its dot.
		if (result.IsBlank())
			result = indicatorFileExtension;
		else if (info.Documents?.ProhibitedExtensions is ImmutableArray<string> badValues && result.AsText().Equals(badValues))
			result = "_";
		else if (!ExtensionFormatRegex.IsMatch(result))
			result = indicatorFileExtension;

		return result;
	}

	public async Task<(string NewName, string NewExtension)> SanitizeFileNameAsync((string Name, string Extension) Input, CancellationToken Token = default)
	{
		var NewName = await this.SanitizeFileNameAsync(Input.Name, Token);
		var filetype = await this.SanitizeFileExtensionAsync(Input.Extension, Token);

		// When the extension was changed, the original extension is joined onto the name through
		// JoinDot. WhereIsNotBlank drops blank parts, so a blank original extension leaves the
		// name as it was.
		if (filetype != Input.Extension)
			NewName = new[] { NewName, Input.Extension }.WhereIsNotBlank().JoinDot();

		return (NewName, filetype);
	}

	public async Task<string> SanitizeFileNameAsync(string Name, CancellationToken Token = default)
	{
		var info = await this.GetAsync(Token);
		return this.FixName(Name, info.Documents.NameProhibitedCharacters, info.Documents.DocumentNameLength);
	}

	public async Task<string> SanitizeFolderNameAsync(string Input, CancellationToken Token = default)
	{
		var info = await this.GetAsync(Token);
		return this.FixName(Input, info.Folder.FolderNameProhibitedCharacters, info.Folder.FolderNameLength);
	}

	[GeneratedRegex(@"([\0-\x1F]|\xA0)+", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
	private static partial Regex ProhibitedCharacterRegex { get; }

	private string FixName(string Input, ImmutableArray<string>? BadValues, int? MaxLength)
	{
		var result = Input;
		// The fixed replacements run in this order, each on the previous output, so a later token
		// can match text produced by an earlier one.
		result = result.Replace(this.DocumentNameProhibitedString, this.DocumentNameReplacement, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(this.DocumentNameBadValue, this.DocumentNameReplacement, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(this.BadStringToken, this.ColonReplacement, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(this.SpecificChar4617, this.DashReplacement, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(this.SpecificChar65533, this.DashReplacement, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(this.FileNameBadValue, this.FileNameReplacement, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(@"\v", this.SlashReplacementV, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(@"\f", this.SlashReplacementF, StringComparison.InvariantCultureIgnoreCase);
		result = result.Replace(this.RealSlashNeedsScaping, this.SlashReplacement, StringComparison.InvariantCultureIgnoreCase);
		// Each run of control characters (0 to 0x1F) or non-breaking spaces becomes a single
		// Colon2Replacement, not one per character.
		result = ProhibitedCharacterRegex.Replace(result, this.Colon2Replacement);
		result = result.AsSingleLine().WithoutDuplicateSpaces();

		const string Dash = "--";
		// Each prohibited value from the system info is replaced case-insensitively with "--". A
		// null list skips this step.
		if (BadValues is ImmutableArray<string> badValues)
			foreach (var current in badValues)
				result = result.Replace(current, Dash, StringComparison.InvariantCultureIgnoreCase);

		// Only names longer than the limit are shortened, by EllipsizeMiddle. Trimming runs after
		// this, so the result can end up shorter than the limit.
		if (MaxLength is int length)
			if (result.Length > length)
				result = result.EllipsizeMiddle(length);

		result = result.Trim();

		// A blank result becomes "--", so FixName never returns a blank name.
		if (result.IsBlank())
			result = Dash;

		return result;
	}
}
