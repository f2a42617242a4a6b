using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.MailChimp;

/// <summary>
/// Payload carried through the OAuth state parameter: the application key and the random id of the
/// sign-in.
/// </summary>
public record AuthenticationQueueState : DisplayRecord
{
    public string Key { get; init; }

    public string Request { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Key);
    }
}
