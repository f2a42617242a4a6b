/*
 * Builds the dynamic request content for an address. Each of the six fields is an Optional string,
 * and GetNextContent chains them onto the content the base command produces.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record AddressCommand : CommandBase
{
	public Optional<string> Address1 { get; init; }

	public Optional<string> Address2 { get; init; }

	public Optional<string> City { get; init; }

	public Optional<string> State { get; init; }

	public Optional<string> Zip_Code { get; init; }

	public Optional<string> Country { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Address1);
	}

	/// <inheritdoc />
	protected override ExpandoObject GetNextContent()
	{
		return base.GetNextContent()
			.McAdd(Address1, key: nameof(Address1))
			.McAdd(Address2, key: nameof(Address2))
			.McAdd(City, key: nameof(City))
			.McAdd(State, key: nameof(State))
			.McAdd(Zip_Code, key: nameof(Zip_Code))
			.McAdd(Country, key: nameof(Country));
	}
}
