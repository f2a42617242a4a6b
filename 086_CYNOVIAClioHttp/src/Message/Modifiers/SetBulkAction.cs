/*
 * Adds a static "X-Bulk: true" header, passing Enabled on to the base header modifier.
 */
using System;
using System.Net.Http.Message.Modifiers;
using CYNOVIA.Clio.Http.Headers;

namespace CYNOVIA.Clio.Http.Message.Modifiers;

public record SetBulkAction(Boolean? Enabled = null) : SetStaticMessageHeadersModifier("X-Bulk", "true", Enabled: Enabled);
