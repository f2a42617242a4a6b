/*
 * Sets the API version header to Version, falling back to the configured current version when
 * Version is null.
 */
using System;
using System.Net.Http.Message.Modifiers;
using CYNOVIA.Clio.Http.Headers;

namespace CYNOVIA.Clio.Http.Message.Modifiers;

public record SetClioApiVersion(String? Version = null, Boolean? Enabled = null) : SetStaticMessageHeadersModifier(Api.Version_Header, Version ?? Configuration.Api.Current.Version, Enabled: Enabled);
