/*
 * Lets code read and write the DataContext of a WPF element without knowing whether it is a
 * FrameworkElement or a FrameworkContentElement. Create checks the source's type and returns the
 * matching subclass, which keeps the element in a typed Target and forwards DataContext to it.
 */
using System.Windows;

namespace Framework.Windows.Wpf.Controls
{
    internal class DataContextAdapter_FrameworkContentElement : DataContextAdapter
    {
        /// <summary>
        /// Hides the base Target with the typed element. The constructor passes the same object to
        /// the base, so both properties refer to one instance.
        /// </summary>
        public new FrameworkContentElement Target { get; }
        public DataContextAdapter_FrameworkContentElement(FrameworkContentElement Target) : base(Target)
        {
            this.Target = Target;
        }
        public override object? DataContext
        {
            get => Target.DataContext;
            set => Target.DataContext = value;
        }
    }
    internal class DataContextAdapter_FrameworkElement : DataContextAdapter
    {
        public new FrameworkElement Target { get; }
        public DataContextAdapter_FrameworkElement(FrameworkElement Target) : base(Target)
        {
            this.Target = Target;
        }
        public override object? DataContext
        {
            get => Target.DataContext;
            set => Target.DataContext = value;
        }
    }
    /// <summary>
    /// Gives FrameworkElement and FrameworkContentElement one DataContext, since they share no
    /// base type that has it.
    /// </summary>
    internal abstract class DataContextAdapter
    {
        public DependencyObject Target { get; }
        public DataContextAdapter(DependencyObject Target)
        {
            this.Target = Target;
        }
        public abstract object? DataContext { get; set; }
        /// <summary>
        /// Returns null for any other source (e.g. a tooltip given as a plain string).
        /// </summary>
        public static DataContextAdapter? Create(object? Source)
        {
            DataContextAdapter? Result = null;
            // The two WPF types have no common subclass, so the order of these tests never changes
            // which adapter is chosen. A null Source matches neither pattern and also yields null.
            if (Source is FrameworkElement Element)
            {
                Result = new DataContextAdapter_FrameworkElement(Element);
            }
            else if (Source is FrameworkContentElement ContentElement)
            {
                Result = new DataContextAdapter_FrameworkContentElement(ContentElement);
            }
            return Result;
        }
    }
}
