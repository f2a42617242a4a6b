using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>Data model for the TaskCode API endpoint from the TimeSolv API.</summary>
public record TaskCodeJson : JsonBase<long>
{
	/// <summary>Gets the value for the code of the entry.</summary>
	/// <value>The code of the entry.</value>
	[JsonPropertyName("code")]
	public string Code
	{
		// System.Text.Json sets init accessors while deserializing, so these properties are filled
		// from JSON yet cannot change afterwards; a missing "code" key leaves this null.
		get;
		init;
	}
	
	/// <summary>Gets the value for the UTBMS code of the entry.</summary>
	/// <value>The UTBMS code of the entry.</value>
	[JsonPropertyName("utbmsCode")]
	public string UtbmsCode
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for the description of the entry.</summary>
	/// <value>The description of the entry.</value>
	[JsonPropertyName("description")]
	public string Description
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for the narration of the entry.</summary>
	/// <value>The narration of the entry.</value>
	[JsonPropertyName("narrative")]
	public string Narrative
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for the task rate type of the entry.</summary>
	/// <value>The task rate type of the entry.</value>
	[JsonPropertyName("taskRateType")]
	public string TaskRateType
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for whether the entry is taxable.</summary>
	/// <value>Whether the entry is taxable.</value>
	[JsonPropertyName("isTaxable")]
	public bool IsTaxable
	{
		// A missing or null "isTaxable" key reads as false, so absence cannot be told apart from
		// an explicit false.
		get;
		init;
	}
	
	/// <summary>Gets the value for whether the entry is active.</summary>
	/// <value>Whether the entry is active.</value>
	[JsonPropertyName("isActive")]
	public bool IsActive
	{
		get;
		init;
	}
	
	/// <summary>Gets the value for whether the entry is summarized.</summary>
	/// <value>Whether the entry is summarized.</value>
	[JsonPropertyName("isSummarized")]
	public bool IsSummarized
	{
		get;
		init;
	}
	
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Code)
			.Data.Add(Description)
			.Status.IsEnabled(IsActive);
}
