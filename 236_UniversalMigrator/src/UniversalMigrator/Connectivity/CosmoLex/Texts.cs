// The texts of this table are not in this repository: each constant gives its own name.
// (The fragments of the service's paths, the names of their query and form fields, and the name
// that asks for the signed-in user.)

namespace UniversalMigrator.Connectivity.CosmoLex;

public abstract partial class Endpoint
{
	protected const string La = nameof(La);
	protected const string Lb = nameof(Lb);
	protected const string Lc = nameof(Lc);
	protected const string Le = nameof(Le);
	protected const string Lh = nameof(Lh);
	protected const string Li = nameof(Li);
	protected const string Op = nameof(Op);
	protected const string PD = nameof(PD);
	protected const string PH = nameof(PH);
	protected const string QI = nameof(QI);
	protected const string QV = nameof(QV);
	protected const string RB = nameof(RB);
	protected const string RN = nameof(RN);
	protected const string RP = nameof(RP);
	protected const string SA = nameof(SA);
	protected const string SQ = nameof(SQ);
	protected const string TM = nameof(TM);
	protected const string TO = nameof(TO);
	protected const string TP = nameof(TP);
	protected const string TQ = nameof(TQ);
	protected const string AWSCIDENTITYHEADER = nameof(AWSCIDENTITYHEADER);
}
