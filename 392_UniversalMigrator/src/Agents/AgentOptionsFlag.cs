/*
 * Base record for an on/off agent option that stores an Enabled flag, reports it through IsEnabled
 * and adds its status to the debugger display text.
 */
namespace UniversalMigrator.Agents
{
	public abstract record AgentOptionsFlag : DisplayRecord, IFlagEngineOption, IFlagOption, IEngineOption
	{
		public bool Enabled { get; init; }

		protected AgentOptionsFlag(bool? Enabled = default)
		{
			// A null or omitted argument becomes false, so the option stays off unless it is set
			// explicitly.
			this.Enabled = Enabled.GetValueOrDefault();
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Status.IsEnabled(Enabled);
		}

		public virtual bool IsEnabled()
		{
			return Enabled;
		}
	}
}
