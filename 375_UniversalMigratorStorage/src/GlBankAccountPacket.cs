using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static System.TyperefExtensions_Typeref;
using static PrivateHelpers_PartitionsV1;

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// Per https://www.bookkeepika.com/resources/know-more-about-chart-of-accounts/
	/// 
	/// Chart of Account could be: Asset, Liability, Owner's Equity, Revenue/Income, Expense
	/// </summary>
	public class GlBankAccountPacket : CategoryPacket
	, IPolymorphicPacket
	, IKind<string>
	{
		/// <summary>
		/// This can include:
		/// - Operating, Trust, Checking, Savings, CreditCard
		/// </summary>
		public string Kind
		{ get; set; } = Empty
			;
		/// <summary>
		/// Currency is free text with no format enforced here.
		/// </summary>
		public string Currency
		{ get; set; } = Empty
			;
		public PolymorphicId Parent
		{ get; set; } = new()
			;
	}
}
