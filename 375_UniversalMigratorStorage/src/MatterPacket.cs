/*
 * Holds a matter packet with its client, practice area, stage and dates, plus helpers for stage
 * values. IsOpen and IsClosed test a stage string against either the enum's ToString text or its
 * member name from GetMemberName. Create_DisplayNumber builds a number from parts.
 */
namespace UniversalMigrator.Storage;

public static class MatterStageIds
{
	public static bool IsOpen(string Value)
    {
        // The value is compared twice through AsText, once with Open and once with the member
        // name. A match on either one counts as open.
        return Value.AsText().Equals([Open]) || Value.AsText().Equals([MatterPacketStage.Open.GetMemberName()]);
    }

	public static bool IsClosed(string Value)
    {
        return Value.AsText().Equals([Closed]) || Value.AsText().Equals([MatterPacketStage.Closed.GetMemberName()]);
    }

	/// <summary>
	/// Each stage string comes from the enum's ToString, so it tracks the enum's member names.
	/// </summary>
	public static string Open { get; } = MatterPacketStage.Open.ToString();
	public static string Pending { get; } = MatterPacketStage.Pending.ToString();
	public static string Closed { get; } = MatterPacketStage.Closed.ToString();
	public static string Unknown { get; } = MatterPacketStage.Unknown.ToString();
}

public class MatterPacket : Packet,ISubject,IDescription
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Subject { get; set; } = string.Empty;
	public string Description { get; set; } = string.Empty;

	/// <summary>
	/// This and the next references start empty, so they fail IsValid until their Id is set.
	/// </summary>
	public ContactPacketId ClientContact { get; set; } = new ContactPacketId();

	public PracticeAreaPacketId PracticeArea { get; set; } = new PracticeAreaPacketId();
	public MatterStagePacketId MatterStage { get; set; } = new MatterStagePacketId();


	/// <summary>
	/// Each of these dates stays null when the source gives none.
	/// </summary>
	public DateTimeOffset? Date_Opened { get; set; }
	public DateTimeOffset? Date_Closed { get; set; }
	public DateTimeOffset? Date_Pended { get; set; }
	#endregion
	//=========================================================================================================================
	#region METHODS



	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject)
			.Data.Add(Description);
	}

	public static string Create_DisplayNumber(params string[] Parts)
	{
		// The params form only forwards the parts to the enumerable overload.
		return Create_DisplayNumber(Parts.AsEnumerable());
	}

	public static string Create_DisplayNumber(IEnumerable<string> Parts)
	{
		// Blank parts are dropped before JoinDash joins the rest, so ("A", "", "7") joins only "A"
		// and "7".
		return Parts.WhereIsNotBlank().JoinDash();
	}

	#endregion
}
