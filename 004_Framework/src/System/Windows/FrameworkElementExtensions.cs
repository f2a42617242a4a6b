namespace System.Windows
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// The resource under ResourceKey, looked up from the element outwards to the application, or
        /// null when there is none or it is not a <typeparamref name="T"/>.
        /// </summary>
        public static T? TryFindResource<T>(this FrameworkElement This, object ResourceKey)
            where T : class
            => This.TryFindResource(ResourceKey) as T;
    }
}
