using System;
using System.Diagnostics;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Connectivity.Galnonix;

[System.CodeDom.Compiler.GeneratedCode("ExpressionGenerator", "2026-11-20 16:10:00")]
[System.Runtime.Versioning.RequiresPreviewFeatures]
[DebuggerDisplay("{" + nameof(GetDebuggerDisplayBuilder) + "().ToString(),nq}")]
public partial record PvqSettingsJson : DisplayRecord
{

   protected override Type EqualityContract => typeof(PvqSettingsJson);

}
