/*
 * Credentials accepted by ApiClient: the base record always counts as valid, while each subtype is
 * valid only when its single token string is not blank.
 */
#nullable enable
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.HelloSign;

#nullable disable

public abstract record ApiClientToken : DisplayRecord
{
    public virtual bool IsValid()
		=> true;
}

public record AccessApiClientToken : ApiClientToken
{
    public string AccessToken { get; init; }

    public override bool IsValid()
		=> base.IsValid() && AccessToken.IsNotBlank();
}

public record ServiceApiClientToken : ApiClientToken
{
    public string ServiceToken { get; init; }

    public override bool IsValid()
		=> base.IsValid() && ServiceToken.IsNotBlank();
}

#nullable enable
