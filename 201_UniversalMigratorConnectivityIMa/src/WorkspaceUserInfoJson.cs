/*
 * JSON record holding a workspace user's login and external flags.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public record WorkspaceUserInfoJson : JsonRecord {

        public bool Allow_Login { get; init; }

        public bool Is_External { get; init; }

        /// <summary>
        /// Debugger text marks the status as enabled when Allow_Login is true and adds an
        /// expression for Is_External.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            return base.GetDebuggerDisplayBuilder(Builder).Status.IsEnabled(Allow_Login).Data.AddExpression(Is_External, di.bhe());
        }
    }
}
