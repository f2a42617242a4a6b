namespace System.Windows
{
    public static class IDataModelExtensions
    {
        /// <summary>
        /// The element's data context when it is a <typeparamref name="T"/>; otherwise a new one,
        /// which becomes the data context, so every call for the same element gives the same model.
        /// </summary>
        public static T DataModel<T>(FrameworkElement This)
            where T : new()
        {
            if (This.DataContext is not T Value)
            {
                Value = new T();
                This.DataContext = Value;
            }

            return Value;
        }
    }
}
