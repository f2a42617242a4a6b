/*
 * Adds a static "X-Events: true" header, passing Enabled on to the base header modifier.
 */
using System;
using System.Net.Http.Message.Modifiers;
using CYNOVIA.Clio.Http.Headers;

namespace CYNOVIA.Clio.Http.Message.Modifiers;

public record SetBulkActionEvents(Boolean? Enabled = null) : SetStaticMessageHeadersModifier("X-Events", "true", Enabled: Enabled);
