using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace System.Windows
{
    /// <summary>
    /// Finds the elements around a <see cref="DependencyObject"/> and brings its window forward.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// The nearest ancestor of type <typeparamref name="T"/> (the element itself is not
        /// counted), or null when there is none.
        /// </summary>
        public static T? ParentOfType<T>(this DependencyObject This)
            where T : DependencyObject
        {
            for (var Parent = GetParent(This); Parent is not null; Parent = GetParent(Parent))
            {
                if (Parent is T Result)
                {
                    return Result;
                }
            }
            return null;
        }

        /// <summary>
        /// The visual parent, or the logical one for content elements and for roots of their own
        /// visual tree such as popups.
        /// </summary>
        private static DependencyObject? GetParent(DependencyObject Child)
        {
            var Parent = Child is Visual or Visual3D ? VisualTreeHelper.GetParent(Child) : null;
            return Parent ?? LogicalTreeHelper.GetParent(Child);
        }

        /// <summary>
        /// Restores the window of <paramref name="This"/> (the element itself when it is a
        /// <see cref="Window"/>) if minimized, activates it and lifts it above other windows;
        /// an element in no window is left alone.
        /// </summary>
        public static void ActivateAndBringToFront(this DependencyObject This)
        {
            var Target = This as Window ?? Window.GetWindow(This);
            if (Target is not null)
            {
                if (Target.WindowState == WindowState.Minimized)
                {
                    Target.WindowState = WindowState.Normal;
                }
                Target.Activate();
                // Toggling Topmost raises the window over others even when activation alone is
                // refused by the system, then gives the normal z-order back.
                Target.Topmost = true;
                Target.Topmost = false;
                Target.Focus();
            }
        }
    }
}
