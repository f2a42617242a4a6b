namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents a contact record in Bill4Time's structure.
/// </summary>
public record ContactJson : JsonBase<long>
{
	/// <summary>
	/// The status of the contact
	/// </summary>
	public ActiveStatus Status { get; init; }
	/// <summary>
	/// The contact's first name.
	/// </summary>
	public string FirstName { get; init; } = default!;
	/// <summary>
	/// The contact's middle initial
	/// </summary>
	public string? MiddleInitial { get; init; }
	/// <summary>
	/// The contact's last name.
	/// </summary>
	public string LastName { get; init; } = default!;
	/// <summary>
	/// The first line of the contact's address
	/// </summary>
	public string? Address1 { get; init; }
	/// <summary>
	/// The second line of the contact's address
	/// </summary>
	public string? Address2 { get; init; }
	/// <summary>
	/// The contact's city
	/// </summary>
	public string City { get; init; } = default!;
	/// <summary>
	/// The contact's state
	/// </summary>
	public string State { get; init; } = default!;
	/// <summary>
	/// The contact's country
	/// </summary>
	public string? Country { get; init; }
	/// <summary>
	/// The contact's postal code
	/// </summary>
	public string PostalCode { get; init; } = default!;
	/// <summary>
	/// The contact's work phone number
	/// </summary>
	public string? WorkPhone { get; init; }
	/// <summary>
	/// The contact's mobile phone number
	/// </summary>
	public string? Mobile { get; init; }
	/// <summary>
	/// The contact's home phone number
	/// </summary>
	public string? HomePhone { get; init; }
	/// <summary>
	/// The contact's fax number
	/// </summary>
	public string? Fax { get; init; }
	/// <summary>
	/// The contact's email address.
	/// </summary>
	public string? Email { get; init; }
	/// <summary>
	/// The date the contact was created.
	/// </summary>
	public DateTimeOffset CreationDate { get; init; }
	/// <summary>
	/// Additional notes
	/// </summary>
	public string? Notes { get; init; }

	/// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(new[] { FirstName, MiddleInitial, LastName }).Status.Add(Status);
}
