namespace System.Data;

/// <summary>
/// Builds one <typeparamref name="T"/> from the current row of the reader that <paramref name="Context"/> carries.
/// </summary>
public delegate T DataReaderParserFactory<out T, in TContext>(TContext Context);
