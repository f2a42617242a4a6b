namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// The positions of the columns in the expense query's select list, which the parser reads by.
/// </summary>
internal partial record Activity_Expense
{
	private const int IdOrdinal = 0;
	private const int MatterIdOrdinal = 1;
	private const int DateOrdinal = 2;
	private const int TaskCodeOrdinal = 3;
	private const int DescriptionOrdinal = 4;
	private const int PayeeOrdinal = 5;
	private const int CostOrdinal = 6;
	private const int LinkOrdinal = 7;
	private const int AccountOrdinal = 8;
	private const int CheckNumberOrdinal = 9;
	private const int IsBilledOrdinal = 10;
	private const int TypistOrdinal = 11;
	private const int ReductionOrdinal = 12;
	private const int IsFirmCostOrdinal = 13;
	private const int TotalOverrideOrdinal = 14;
	private const int UpdatedAtOrdinal = 15;
	private const int UpdatedByOrdinal = 16;
}

/// <summary>
/// The positions of the columns in the time entry query's select list, which the parser reads by.
/// </summary>
internal partial record Activity_Time
{
	private const int IdOrdinal = 0;
	private const int MatterIdOrdinal = 1;
	private const int PcLawUserIdOrdinal = 2;
	private const int DateOrdinal = 3;
	private const int HourlyRateOrdinal = 4;
	private const int DurationOrdinal = 5;
	private const int TotalOverrideOrdinal = 6;
	private const int DescriptionOrdinal = 7;
	private const int TaskCodeOrdinal = 8;
	private const int ActivityCodeOrdinal = 9;
	private const int IsBillableOrdinal = 10;
	private const int IsBilledOrdinal = 11;
	private const int IsClearedOrdinal = 12;
	private const int BilledAtOrdinal = 13;
	private const int CreatedAtOrdinal = 14;
}
