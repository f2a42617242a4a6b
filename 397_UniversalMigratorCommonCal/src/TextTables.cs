// The text of this table is not in this repository: the names of the service's sign-in scopes. Each
// constant gives its own name.

namespace UniversalMigrator.Common.Cal
{
	/// <summary>
	/// Each constant is set with nameof, so its value is the identifier's own text, letter case and
	/// underscores included: Scope.Launch_Grid holds "Launch_Grid" and Scope.OB_supplier holds
	/// "OB_supplier".
	/// </summary>
	internal static class Scope
	{
		/// <summary>
		/// Because the value comes from the name, renaming a constant also changes the text every
		/// caller sends; as consts, the values are built into each use at compile time.
		/// </summary>
		public const string Address = nameof(Address);
		public const string Contact = nameof(Contact);
		public const string Organization = nameof(Organization);
		public const string Launch_Grid = nameof(Launch_Grid);
		public const string OfflineAccess = nameof(OfflineAccess);
		public const string Ltmpts_Eb = nameof(Ltmpts_Eb);
		public const string Workorders_Ro = nameof(Workorders_Ro);
		public const string How_It_Works = nameof(How_It_Works);
		public const string Workarea = nameof(Workarea);
		public const string Comps_Ro = nameof(Comps_Ro);
		public const string Missions_Ro = nameof(Missions_Ro);
		public const string Companies = nameof(Companies);
		public const string ConsoleLogRead = nameof(ConsoleLogRead);
		public const string Despatch_Eb_Ro = nameof(Despatch_Eb_Ro);
		/// <summary>
		/// Finance_Ro and Finance_Rw are separate constants whose texts differ only in the suffix;
		/// a caller that needs both scopes must name both.
		/// </summary>
		public const string Finance_Ro = nameof(Finance_Ro);
		public const string Finance_Rw = nameof(Finance_Rw);
		public const string Gp_Ro = nameof(Gp_Ro);
		public const string Learning_Rw = nameof(Learning_Rw);
		public const string Nps = nameof(Nps);
		public const string OB_supplier = nameof(OB_supplier);
		/// <summary>
		/// The OData constants mostly come in pairs, one ending Performer_Ro and one ending
		/// Management_Ro, and each pair gives two separate texts.
		/// </summary>
		public const string ODataCnligibilityPerformer_Ro = nameof(ODataCnligibilityPerformer_Ro);
		public const string ODataCnligibilityManagement_Ro = nameof(ODataCnligibilityManagement_Ro);
		public const string ODataOutboundAcceptancePerformer_Ro = nameof(ODataOutboundAcceptancePerformer_Ro);
		public const string ODataOutboundAcceptanceManagement_Ro = nameof(ODataOutboundAcceptanceManagement_Ro);
		public const string ODataInboundReceiptPerformer_Ro = nameof(ODataInboundReceiptPerformer_Ro);
		public const string ODataInboundReceiptManagement_Ro = nameof(ODataInboundReceiptManagement_Ro);
		public const string ODataOnboardingPerformer_Ro = nameof(ODataOnboardingPerformer_Ro);
		public const string ODataOnboardingManagement_Ro = nameof(ODataOnboardingManagement_Ro);
		public const string ODataSaasAssignmentManagement_Ro = nameof(ODataSaasAssignmentManagement_Ro);
		public const string ODataSaasAssignmentPerformer_Ro = nameof(ODataSaasAssignmentPerformer_Ro);
		public const string ODataSubscriptionChangeManagement_Ro = nameof(ODataSubscriptionChangeManagement_Ro);
		public const string ODataSubscriptionChangePerformer_Ro = nameof(ODataSubscriptionChangePerformer_Ro);
		public const string ODataSubscriptionPeriodPerformer_Ro = nameof(ODataSubscriptionPeriodPerformer_Ro);
		public const string ODataAccrualsManagement_Ro = nameof(ODataAccrualsManagement_Ro);
		public const string ODataAccrualsPerformer_Ro = nameof(ODataAccrualsPerformer_Ro);
		public const string ODataPercentageOfCalculationPerformer_Ro = nameof(ODataPercentageOfCalculationPerformer_Ro);
		public const string ODataPercentageOfCalculationManagement_Ro = nameof(ODataPercentageOfCalculationManagement_Ro);
		public const string ODataRetroCalcHeadersPerformer_Ro = nameof(ODataRetroCalcHeadersPerformer_Ro);
		public const string ODataRetroCalcHeadersManagement_Ro = nameof(ODataRetroCalcHeadersManagement_Ro);
		public const string ODataAccruedAmountsPerformer_Ro = nameof(ODataAccruedAmountsPerformer_Ro);
		public const string ODataAccruedAmountsManagement_Ro = nameof(ODataAccruedAmountsManagement_Ro);
		/// <summary>
		/// This constant and the next end in Pe and Ma; since nameof copies the identifier, those
		/// endings are exactly what the value holds.
		/// </summary>
		public const string ODataConsumptionQualifyingExpensesPe = nameof(ODataConsumptionQualifyingExpensesPe);
		public const string ODataConsumptionQualifyingExpensesMa = nameof(ODataConsumptionQualifyingExpensesMa);
		public const string ODataCustomerRefData1Management_Ro = nameof(ODataCustomerRefData1Management_Ro);
		public const string ODataCustomerRefData1Performer_Ro = nameof(ODataCustomerRefData1Performer_Ro);
		public const string ODataCustomerRefData2Management_Ro = nameof(ODataCustomerRefData2Management_Ro);
		public const string ODataCustomerRefData2Performer_Ro = nameof(ODataCustomerRefData2Performer_Ro);
		public const string ODataCustomerRefDataManagement_Ro = nameof(ODataCustomerRefDataManagement_Ro);
		public const string ODataCustomerRefDataPerformer_Ro = nameof(ODataCustomerRefDataPerformer_Ro);
		/// <summary>
		/// This value is likewise exactly the identifier as spelled here.
		/// </summary>
		public const string ODataFluctuationCalculationsManagemen = nameof(ODataFluctuationCalculationsManagemen);
	}
}
