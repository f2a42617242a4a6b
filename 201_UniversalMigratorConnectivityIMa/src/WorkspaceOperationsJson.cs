/*
 * JSON record of boolean flags, one per workspace operation such as adding content or removing
 * folders; any flag missing from the input stays false.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public record WorkspaceOperationsJson : JsonRecord {

        public bool Add_Content { get; init; }

        public bool Add_Custom_Folders { get; init; }

        public bool Add_Folders { get; init; }

        public bool Change_Name { get; init; }

        public bool Modify { get; init; }

        public bool Remove { get; init; }

        public bool Remove_Folders { get; init; }

        public bool Set_Default_Security { get; init; }

        public bool Set_Security { get; init; }

        public bool Update_Content_Shortcut { get; init; }
    }
}
