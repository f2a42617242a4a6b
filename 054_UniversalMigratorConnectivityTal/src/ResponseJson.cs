/*
 * Holds the status envelope shared by the responses: a success flag, a numeric error code, a
 * message and a nested version object read from JSON. The typed and invoice-group responses chain
 * their own members after these in printing, hashing and equality.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ResponseJson : JsonBase
{
	/// <summary>
	/// Absent fields leave Success false, ErrorCode 0, and Message and Version null, so a body
	/// without success reads as a failure.
	/// </summary>
	[JsonPropertyName("success"), JsonInclude] public bool Success { get; init; }
	[JsonPropertyName("errorCode"), JsonInclude] public int ErrorCode { get; init; }
	[JsonPropertyName("message"), JsonInclude] public string? Message { get; init; }
	[JsonPropertyName("version"), JsonInclude] public VersionJson? Version { get; init; }

	public ResponseJson() { }

	/// <summary>
	/// Marks the status part with the success flag, then appends the message, on top of what the
	/// base builder adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Status.IsSuccess(Success)
			.Status.Add(Message);

	public override string ToString()
	{
		var sb = new StringBuilder();
		sb.Append(@"ResponseJson");
		sb.Append(@" { ");
		if (this.PrintMembers(sb))
			sb.Append(@" ");
		sb.Append('}');
		return sb.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");
		builder.Append(@"Success = ");
		builder.Append(this.Success.ToString());
		builder.Append(@", ");
		builder.Append(@"ErrorCode = ");
		builder.Append(this.ErrorCode.ToString());
		builder.Append(@", ");
		builder.Append(@"Message = ");
		builder.Append((object?)this.Message);
		builder.Append(@", ");
		builder.Append(@"Version = ");
		builder.Append((object?)this.Version);
		return true;
	}

	// Methods
	public override int GetHashCode()
	{
		unchecked
		{
			// Version is folded in through its own record hash, so two responses whose versions
			// are separate objects with equal numbers still hash alike.
			return (((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.Success)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(this.ErrorCode)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this.Message)) * -1521134295 + EqualityComparer<VersionJson?>.Default.GetHashCode(this.Version);
		}
	}

	/// <summary>
	/// Version is compared by value through the record equality of VersionJson, not by reference.
	/// </summary>
	public virtual bool Equals(ResponseJson? other) => ReferenceEquals(this, other) || base.Equals((JsonBase?)other) && EqualityComparer<bool>.Default.Equals(this.Success, other.Success) && EqualityComparer<int>.Default.Equals(this.ErrorCode, other.ErrorCode) && EqualityComparer<string?>.Default.Equals(this.Message, other.Message) && EqualityComparer<VersionJson?>.Default.Equals(this.Version, other.Version);

	/// <inheritdoc />
	protected override System.Type EqualityContract => typeof(ResponseJson);

	/// <summary>Initializes a new instance of the <see cref="ResponseJson" /> record.</summary>
	/// <param name="original">The original.</param>
	protected ResponseJson(ResponseJson original) : base(original)
	{
		this.Success = original.Success;
		this.ErrorCode = original.ErrorCode;
		this.Message = original.Message;
		this.Version = original.Version;
	}
}
