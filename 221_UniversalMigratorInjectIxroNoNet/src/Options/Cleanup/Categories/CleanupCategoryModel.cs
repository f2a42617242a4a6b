/*
 * Holds one cleanup category's settings: an enabled flag, a find and replace text pair, and a
 * numeric prediction, and builds a debugger display from them.
 */
namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories
{
    using System.Runtime.CompilerServices;
    using PostSharp.Patterns.Model;
    using PostSharp.Patterns.Collections;

    /// <summary>
    /// PostSharp adds change notification to the plain auto-properties below.
    /// </summary>
    [NotifyPropertyChanged(AttributePriority = 268435456)]
    public class CleanupCategoryModel : DisplayClass
    {
        public bool Enabled { get; set; }
        public string Find { get; set; } = "";
        public string Replace { get; set; } = "";
        public double Prediction { get; set; } = 0;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Extends the base display with the find-to-replace mapping, the enabled status and
            // the prediction as a postfix.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.AddMapping(Find, Replace)
                .Status.IsEnabled(Enabled)
                .Postfix.Add(Prediction);
        }
    }
}
