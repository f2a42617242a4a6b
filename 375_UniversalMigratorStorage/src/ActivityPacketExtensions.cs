/*
 * Works out the effective quantity, rate and total of time, expense and fee activities by passing
 * their stored values to a calculator and returning its result through out parameters.
 */
namespace UniversalMigrator.Storage;

public static class ActivityPacketExtensions
{
	public static void Values_Computed(this TimeActivityPacket This, out TimeSpan Duration, out decimal HourlyRate, out decimal Total)
	{
		// Each out parameter is first set to the raw value inside the initializer, then
		// overwritten by the calculated one; the total passed in is the override amount.
		var nv = new TimeActivityCalulator
		{
			Duration = (Duration = This.Duration),
			HourlyRate = (HourlyRate = This.HourlyRate),
			Total = (Total = This.Total.Override),
		}.Caluclate();
		Duration = nv.Duration;
		HourlyRate = nv.HourlyRate;
		Total = nv.Total;
	}

	public static void Values_Computed(this ExpenseActivityPacket This, out decimal Units, out decimal UnitPrice, out decimal Total)
	{
		var nv = new ExpenseActivityCalulator
		{
			Units = (Units = This.Unit.Count),
			UnitPrice = (UnitPrice = This.Unit.Rate),
			Total = (Total = This.Total.Override),
		}.Caluclate();
		Units = nv.Units;
		UnitPrice = nv.UnitPrice;
		Total = nv.Total;
	}

	public static void Values_Computed(this FeeActivityPacket This, out decimal Units, out decimal UnitPrice, out decimal Total)
	{
		// A fee counts as one unit priced at its whole override, and its Unit member is not read.
		// An override of 250 gives 1 at 250 for 250; an override of 0 gives 1 at 0 for 0.
		var nv = new ExpenseActivityCalulator
		{
			Units = (Units = 1m),
			UnitPrice = (UnitPrice = This.Total.Override),
			Total = (Total = This.Total.Override),
		}.Caluclate();
		Units = nv.Units;
		UnitPrice = nv.UnitPrice;
		Total = nv.Total;
	}
}
