namespace UniversalMigrator.Connectivity.ClioGrow;


/// <summary>
/// Represents the JSON data type 'EmployerJson'.
/// </summary>
public record EmployerJson : JsonBase
{
	public string? Title { get; init; }

	/// <summary>
	/// Not nullable, so a missing company id reads as 0.
	/// </summary>
	public long Company_Contact_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Title);
	}
}
