namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Represents access tokens used to make subsequent calls against the PracticePanther API.
/// </summary>
public record ApiClientToken : DisplayRecord
{
    /// <summary>
    /// Property names follow the snake_case fields of the OAuth token response so the
    /// case-insensitive serializer can bind them.
    /// </summary>
    public long Expires_In { get; init; }

    public string Token_Type { get; init; }

    public string Access_Token { get; init; }

    public string Refresh_Token { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Shows only the token type in debugger output, keeping the access and refresh tokens out
        // of it.
        return
            base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Token_Type);
    }
}
