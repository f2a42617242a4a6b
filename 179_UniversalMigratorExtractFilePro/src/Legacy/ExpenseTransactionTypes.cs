/*
 * Maps the expense code "$" to Financial and "*" to Non. Any other string is Unknown, and null
 * input throws.
 */
using System;

namespace UniversalMigrator.Extract.FilePro.Legacy;

public static class ExpenseTransactionTypes
{
	public static ExpenseTransactionType Parse(String Input)
	{
		return Input.ToUpperInvariant() switch
		{
			"$" => ExpenseTransactionType.Financial,
			"*" => ExpenseTransactionType.Non,
			_   => ExpenseTransactionType.Unknown
		};
	}
}
