/*
 * Builds the dynamic content of a folder-creation command from a set of optional fields. The
 * content starts from whatever the base command produces. Each field is then appended under a key
 * taken from its own property name, so renaming a property changes the key in the content. String
 * fields go through AddIfNotBlank, and the long, DateTimeOffset and bool fields go through
 * AddProperty.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// As a record with init-only properties, an instance is filled once, by object initializer or
/// with-expression, and any field left unset keeps its Optional default.
/// </summary>
public record AddFolderCommand : CommandBase
{
	public Optional<string> Owner { get; init; }
	public Optional<string> Name { get; init; }
	public Optional<string> Description { get; init; }
	public Optional<string> Email { get; init; }
	/// <summary>
	/// The underscore stays in the content key, because nameof copies the identifier exactly.
	/// </summary>
	public Optional<string> Default_Security { get; init; }
	public Optional<string> Class { get; init; }
	public Optional<string> SubClass { get; init; }
	/// <summary>
	/// Custom1 to Custom16 are strings and pass through the same AddIfNotBlank call as the named
	/// fields above.
	/// </summary>
	public Optional<string> Custom1 { get; init; }
	public Optional<string> Custom2 { get; init; }
	public Optional<string> Custom3 { get; init; }
	public Optional<string> Custom4 { get; init; }
	public Optional<string> Custom5 { get; init; }
	public Optional<string> Custom6 { get; init; }
	public Optional<string> Custom7 { get; init; }
	public Optional<string> Custom8 { get; init; }
	public Optional<string> Custom9 { get; init; }
	public Optional<string> Custom10 { get; init; }
	public Optional<string> Custom11 { get; init; }
	public Optional<string> Custom12 { get; init; }
	public Optional<string> Custom13 { get; init; }
	public Optional<string> Custom14 { get; init; }
	public Optional<string> Custom15 { get; init; }
	public Optional<string> Custom16 { get; init; }
	/// <summary>
	/// Custom17 to Custom20 hold whole numbers as long, and like the date and bool slots below they
	/// go through AddProperty rather than AddIfNotBlank.
	/// </summary>
	public Optional<long> Custom17 { get; init; }
	public Optional<long> Custom18 { get; init; }
	public Optional<long> Custom19 { get; init; }
	public Optional<long> Custom20 { get; init; }
	/// <summary>
	/// Custom21 to Custom24 carry date-time values that include their offset.
	/// </summary>
	public Optional<DateTimeOffset> Custom21 { get; init; }
	public Optional<DateTimeOffset> Custom22 { get; init; }
	public Optional<DateTimeOffset> Custom23 { get; init; }
	public Optional<DateTimeOffset> Custom24 { get; init; }
	/// <summary>
	/// Custom25 to Custom28 are bool values, also added through AddProperty.
	/// </summary>
	public Optional<bool> Custom25 { get; init; }
	public Optional<bool> Custom26 { get; init; }
	public Optional<bool> Custom27 { get; init; }
	public Optional<bool> Custom28 { get; init; }
	/// <summary>
	/// Custom29 and Custom30 are strings again, so they use AddIfNotBlank, and they come after the
	/// typed fields in the chain.
	/// </summary>
	public Optional<string> Custom29 { get; init; }
	public Optional<string> Custom30 { get; init; }

	/// <summary>
	/// Starts from the base implementation so the shared command content is in the object before
	/// any folder field. Each call in the chain returns the object used by the next call, so fields
	/// are added in the order listed, with keys given by nameof.
	/// </summary>
	protected override ExpandoObject GetNextContent() =>
		base.GetNextContent()
			.AddIfNotBlank(Owner, name: nameof(Owner))
			.AddIfNotBlank(Name, name: nameof(Name))
			.AddIfNotBlank(Description, name: nameof(Description))
			.AddIfNotBlank(Email, name: nameof(Email))
			.AddIfNotBlank(Default_Security, name: nameof(Default_Security))
			.AddIfNotBlank(Class, name: nameof(Class))
			.AddIfNotBlank(SubClass, name: nameof(SubClass))
			.AddIfNotBlank(Custom1, name: nameof(Custom1))
			.AddIfNotBlank(Custom2, name: nameof(Custom2))
			.AddIfNotBlank(Custom3, name: nameof(Custom3))
			.AddIfNotBlank(Custom4, name: nameof(Custom4))
			.AddIfNotBlank(Custom5, name: nameof(Custom5))
			.AddIfNotBlank(Custom6, name: nameof(Custom6))
			.AddIfNotBlank(Custom7, name: nameof(Custom7))
			.AddIfNotBlank(Custom8, name: nameof(Custom8))
			.AddIfNotBlank(Custom9, name: nameof(Custom9))
			.AddIfNotBlank(Custom10, name: nameof(Custom10))
			.AddIfNotBlank(Custom11, name: nameof(Custom11))
			.AddIfNotBlank(Custom12, name: nameof(Custom12))
			.AddIfNotBlank(Custom13, name: nameof(Custom13))
			.AddIfNotBlank(Custom14, name: nameof(Custom14))
			.AddIfNotBlank(Custom15, name: nameof(Custom15))
			.AddIfNotBlank(Custom16, name: nameof(Custom16))
			.AddProperty(Custom17, nameof(Custom17))
			.AddProperty(Custom18, nameof(Custom18))
			.AddProperty(Custom19, nameof(Custom19))
			.AddProperty(Custom20, nameof(Custom20))
			.AddProperty(Custom21, nameof(Custom21))
			.AddProperty(Custom22, nameof(Custom22))
			.AddProperty(Custom23, nameof(Custom23))
			.AddProperty(Custom24, nameof(Custom24))
			.AddProperty(Custom25, nameof(Custom25))
			.AddProperty(Custom26, nameof(Custom26))
			.AddProperty(Custom27, nameof(Custom27))
			.AddProperty(Custom28, nameof(Custom28))
			.AddIfNotBlank(Custom29, name: nameof(Custom29))
			.AddIfNotBlank(Custom30, name: nameof(Custom30))
			;
}
