/*
 * Binds expense activity requests and JSON to "rest/disbursements".
 */
using System;

namespace CYNOVIA.FenviRex
{
	public class ExpenseActivityEndpoint : Endpoint<ExpenseActivityRequest, Int64, ExpenseActivityJson>
	{
		public override string Fragment { get; } = "rest/disbursements";
	}
}
