namespace System.Data;

/// <summary>
/// Builds the context handed to a row parser; called once per reader, before its first row.
/// </summary>
public delegate TContext DataReaderContextFactory<out TContext>(IDataReader Reader);
