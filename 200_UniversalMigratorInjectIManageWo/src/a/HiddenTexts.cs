// Stand-ins for the text tables that the iManage Work inject agents read: the record texts, log
// messages, user kinds and role of the hidden table l.bl, and the placeholders of the matter agent.
// Their text is not in this repository: each constant gives its own name. Nothing here is decoded.
namespace UniversalMigrator.Inject.IManageWork
{
	internal static class l
	{
		internal static class bl
		{
			public const string pw = nameof(pw);
			public const string px = nameof(px);
			public const string rq = nameof(rq);
			public const string sd = nameof(sd);
			public const string se = nameof(se);
			public const string sf = nameof(sf);
			public const string sg = nameof(sg);
			public const string sh = nameof(sh);
			public const string si = nameof(si);
			public const string tx = nameof(tx);
			public const string ty = nameof(ty);
			public const string tz = nameof(tz);
			public const string ua = nameof(ua);
			public const string ub = nameof(ub);
		}
	}
}

namespace UniversalMigrator.Inject.IManageWork.Agents
{
	internal partial class MatterAgent
	{
		private const string NO = nameof(NO);
		private const string PAD = nameof(PAD);
	}
}
