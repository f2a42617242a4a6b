// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The words that addresses, staff roles and workplace names are built from.
/// </summary>
public static class DataLex
{
	public const string tA = nameof(tA);
	public const string tC = nameof(tC);
	public const string tJ = nameof(tJ);
	public const string tK = nameof(tK);
	public const string tL = nameof(tL);
	public const string tM = nameof(tM);
	public const string tN = nameof(tN);
	public const string tO = nameof(tO);
	public const string tP = nameof(tP);
	public const string tQ = nameof(tQ);
	public const string tR = nameof(tR);
	public const string tS = nameof(tS);
	public const string tT = nameof(tT);
	public const string tU = nameof(tU);
	public const string tV = nameof(tV);
	public const string tW = nameof(tW);
	public const string tX = nameof(tX);
	public const string tY = nameof(tY);
	public const string tZ = nameof(tZ);
	public const string ua = nameof(ua);
	public const string ub = nameof(ub);
	public const string uc = nameof(uc);
	public const string ud = nameof(ud);
	public const string ue = nameof(ue);
	public const string uf = nameof(uf);
	public const string ug = nameof(ug);
	public const string uh = nameof(uh);
	public const string ui = nameof(ui);
	public const string uj = nameof(uj);
	public const string uk = nameof(uk);
	public const string ul = nameof(ul);
	public const string um = nameof(um);
}
