/*
 * Record for one group member entry: it adds a group Id and a member type, and the debugger
 * display extends the base display with the member type.
 */
using System;

namespace UniversalMigrator.Connectivity.Alfresco;

public record GroupMemberJson:JsonBase
{
     public string GroupId { get; init; }

     public GroupMemberJsonMemberType MemberType { get; init; }

     public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.MemberType);
}
