/*
 * Gives FrameworkElement and FrameworkContentElement one shared way to read and set ToolTip and to
 * subscribe to ToolTipOpening and ToolTipClosing, since each class defines these members
 * separately. Create picks the subclass from the object's runtime type and returns null for
 * anything else. The adapter stores no state beyond its target. Property access and event
 * subscriptions go straight to the wrapped element, so separate adapters over one element act on
 * the same tooltip and handler lists.
 */
using System.Runtime.ConstrainedExecution;
using System.Windows;
using System.Windows.Controls;

namespace Framework.Windows.Wpf.Controls
{
    internal class ToolTipAdapter_FrameworkContentElement : ToolTipAdapter<FrameworkContentElement>
    {
        public ToolTipAdapter_FrameworkContentElement(FrameworkContentElement Target) : base(Target)
        {
        }
        public override object? ToolTip
        {
            get => Target.ToolTip;
            set => Target.ToolTip = value;
        }
        public override event ToolTipEventHandler? ToolTipOpening
        {
            // Because the accessors forward to the target, a handler added through one adapter
            // instance can be removed through another.
            add => Target.ToolTipOpening += value;
            remove => Target.ToolTipOpening -= value;
        }
        public override event ToolTipEventHandler? ToolTipClosing
        {
            add => Target.ToolTipClosing += value;
            remove => Target.ToolTipClosing -= value;
        }
    }
    internal class ToolTipAdapter_FrameworkElement : ToolTipAdapter<FrameworkElement>
    {
        public ToolTipAdapter_FrameworkElement(FrameworkElement Target) : base(Target)
        {
        }
        public override object? ToolTip
        {
            get => Target.ToolTip;
            set => Target.ToolTip = value;
        }
        public override event ToolTipEventHandler? ToolTipOpening
        {
            add => Target.ToolTipOpening += value;
            remove => Target.ToolTipOpening -= value;
        }
        public override event ToolTipEventHandler? ToolTipClosing
        {
            add => Target.ToolTipClosing += value;
            remove => Target.ToolTipClosing -= value;
        }
    }
    internal abstract class ToolTipAdapter : DisplayClass
    {
        /// <summary>
        /// Typed as DependencyObject here; the generic subclass hides it with a T-typed Target that
        /// holds the same object.
        /// </summary>
        public DependencyObject Target { get; }
        public ToolTipAdapter(DependencyObject Target)
        {
            this.Target = Target;
        }
        public abstract object? ToolTip { get; set; }
        public abstract event ToolTipEventHandler? ToolTipOpening;
        public abstract event ToolTipEventHandler? ToolTipClosing;
        /// <summary>
        /// A Source that is neither element type, including null, gives null.
        /// </summary>
        public static ToolTipAdapter? Create(object Source)
        {
            ToolTipAdapter? Result = null;
            if (Source is FrameworkElement Element)
            {
                Result = new ToolTipAdapter_FrameworkElement(Element);
            }
            else if (Source is FrameworkContentElement ContentElement)
            {
                Result = new ToolTipAdapter_FrameworkContentElement(ContentElement);
            }
            return Result;
        }
    }
    internal abstract class ToolTipAdapter<T> : ToolTipAdapter
        where T : DependencyObject
    {
        public new T Target { get; }
        public ToolTipAdapter(T Target) : base(Target)
        {
            this.Target = Target;
        }
    }
}
