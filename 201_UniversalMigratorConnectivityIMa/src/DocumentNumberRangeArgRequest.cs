/*
 * Turns an optional minimum and maximum document number into one pair under rsaw(), whose value
 * depends on which bounds are set.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public partial record DocumentNumberRangeArgRequest : ArgRequest
{
	readonly long? from;
	public long? From
	{
		get => from;
		init => from = value;
	}

	readonly long? till;
	public long? Till
	{
		get => till;
		init => till = value;
	}

	public override List<(string Element, string Value)> GetArgs()
	{
		var value = mptbx();
		// With From 5 and Till 10 the value is "5", rsat(), "10". With only From it is rsau() then
		// 5, and with only Till it is rsav() then 10. With neither bound it stays mptbx().
		if (From.HasValue && Till.HasValue)
			value = $"{From}{rsat()}{Till}";
		else if (From.HasValue)
			value = $"{rsau()}{From}";
		else if (Till.HasValue)
			value = $"{rsav()}{Till}";

		return [
			(rsaw(), value)
		];
	}
}
