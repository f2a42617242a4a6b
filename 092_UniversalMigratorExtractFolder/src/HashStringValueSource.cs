using System.Collections.Immutable;
using System.Security.Cryptography;
using System.Text;
using UniversalMigrator.Extract.Folder.Extensions;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents a <see cref="StringValueSource"/> that gets a value by hashing values from other sources.
/// </summary>
public record HashStringValueSource : StringValueSource
{
	/// <summary>
	/// Gets the input sources whose result should be concatenated and hashed.
	/// </summary>
	public ImmutableArray<StringValueSource>? Input { get; init; }
	/// <inheritdoc/>
	public override string? GetValue(ExtractorActionContext Context)
	{
		string? Result = default;
		// A null or empty Input returns null rather than the hash of no data.
		if (Input is { } Sources && Sources.Any())
		{
			using MemoryStream InputData = new ();
			foreach (StringValueSource Source in Input.Value)
			{
				string? SourceData = Source.GetValue(Context);
				// Blank values are skipped and the rest are joined with no separator, so inputs
				// "ab" + "c" and "a" + "bc" give the same hash, and any sources that all return
				// blank still hash to the SHA-256 of empty input.
				if (SourceData.IsNotBlank())
				{
					byte[] SourceBytes = Encoding.UTF8.GetBytes(SourceData);
					InputData.Write(SourceBytes);
				}
			}
			// SHA-256 always gives 32 bytes, so the result has a fixed length whatever the input
			// size.
			Result = Base64Encoding.EncodeBytesAsString(SHA256.HashData(InputData.ToArray()));
		}
		return Result;
	}
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.TryInherit(Input);
	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Input = ");
		builder.Append(Input.ToString());
		return true;
	}
}
