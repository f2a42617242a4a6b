namespace UniversalMigrator.Connectivity.Galnonix;

internal static class ObjectExtensions_Apply
{
    /// <summary>
    /// Hands the value to Action and returns what it makes, e.g. "a".Apply(_ => $"{_}/b") gives "a/b".
    /// </summary>
    public static TResult Apply<T, TResult>(this T This, Func<T, TResult> Action) => Action(This);
}
