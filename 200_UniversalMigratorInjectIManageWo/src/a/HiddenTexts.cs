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

// The texts of the security agents' value tables: the default-security and access-level values
// that the stored security entries carry, and the id of the service's own user. Their text is not
// in this repository: each constant gives its own name.
namespace UniversalMigrator.Connectivity.IManageWork.Api
{
	internal static class Workspaces
	{
		internal static class Default_Security
		{
			public const string Workspace = nameof(Workspace);
			public const string Personal = nameof(Personal);
			public const string Private = nameof(Private);
		}
	}
}

namespace UniversalMigrator.Materializers
{
	internal static class Security
	{
		public const string American_Warrior_Api_Id = nameof(American_Warrior_Api_Id);
	}
}

namespace UniversalMigrator.External.IManageWork
{
	internal static class WsPermissionValue
	{
		public const string Browse = nameof(Browse);
		public const string Read = nameof(Read);
		public const string Edit = nameof(Edit);
		public const string Own = nameof(Own);
	}
}

namespace UniversalMigrator.Inject.IManageWork.Agents
{
	internal static class SecurityValues
	{
		public const string Default_Security_None = nameof(Default_Security_None);
		public const string Default_Security_View_Only = nameof(Default_Security_View_Only);
		public const string Default_Security_Editor = nameof(Default_Security_Editor);
		public const string Default_Security_Full_Control = nameof(Default_Security_Full_Control);
	}

	internal static class Access_Level_Type
	{
		public const string Read = nameof(Read);
		public const string Write = nameof(Write);
		public const string Full = nameof(Full);
		public const string No_Access = nameof(No_Access);
	}
}
