/*
 * Names one regional host and builds its OAuth approval, authorize and token HTTPS URLs from
 * HostName. The debugger display shows the host.
 */
using System;

namespace CYNOVIA.Clio.Http.Uris;

public record Shard : DisplayRecord
{
  public String HostName { get; init; } = "";

  public String OAuthRedirectUri => $"https://{HostName}/oauth/approval";
  public String OAuthAuthorizationUri => $"https://{HostName}/oauth/authorize";
  public String OAuthTokenUri => $"https://{HostName}/oauth/token";

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(HostName);
}
