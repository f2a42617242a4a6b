/*
 * Holds one progress row with a required duration, and extends the inherited debugger display text
 * with the row's Id and that duration.
 */
using System;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf
{
    [NotifyPropertyChanged]
    public class LongRowModel : RowModelBase
    {
        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        public required TimeSpan Duration { get; set; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Starts from the base class's builder, so the Id and duration follow whatever the
            // base class has already added.
            return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Id).Postfix.Add(this.Duration);
        }
    }
}
