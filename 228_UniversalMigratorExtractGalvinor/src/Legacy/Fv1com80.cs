// The text of this table is not in this repository: the table and column names of the receivable
// transactions that ArTransaction reads. Each constant gives its own name.
namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Same pattern as ClientTexts: each constant's value is its own identifier, so MMBal holds
/// "MMBal", and being const, each use is compiled in as that text.
/// </summary>
internal static class Fv1com80
{
	public const string Id = nameof(Id);
	public const string Type = nameof(Type);
	public const string ClientReferenceCode = nameof(ClientReferenceCode);
	public const string MatterReferenceCode = nameof(MatterReferenceCode);
	public const string ReferenceCode = nameof(ReferenceCode);
	/// <summary>
	/// DateYYYY and DateMMDD are two separate names; nothing here combines them.
	/// </summary>
	public const string DateYYYY = nameof(DateYYYY);
	public const string DateMMDD = nameof(DateMMDD);
	/// <summary>
	/// The names below each stand alone, and renaming one changes the text that any user of it
	/// gets.
	/// </summary>
	public const string MMBal = nameof(MMBal);
	public const string FFBal = nameof(FFBal);
	public const string Fees = nameof(Fees);
	public const string CCBal = nameof(CCBal);
	public const string IIBal = nameof(IIBal);
	public const string TTBal = nameof(TTBal);
	public const string Costs = nameof(Costs);
	public const string Charge = nameof(Charge);
	public const string TCharge = nameof(TCharge);
	public const string Rate = nameof(Rate);
	public const string Interest = nameof(Interest);
	public const string Retainer = nameof(Retainer);
	public const string Trust = nameof(Trust);
	public const string GLRef = nameof(GLRef);
	public const string Misc = nameof(Misc);
	public const string MasterCode = nameof(MasterCode);
	public const string Code = nameof(Code);
	public const string IsOrder = nameof(IsOrder);
	public const string IsFear = nameof(IsFear);
	public const string Nexus = nameof(Nexus);
	public const string Db = nameof(Db);
	public const string Batch = nameof(Batch);
	public const string Group = nameof(Group);
	public const string Checkno = nameof(Checkno);
	public const string Atty = nameof(Atty);
	public const string IsCheck = nameof(IsCheck);
	public const string IsBilled = nameof(IsBilled);
	/// <summary>
	/// Name is a constant of its own, and nameof(Name) refers to it, giving "Name".
	/// </summary>
	public const string Name = nameof(Name);
}
