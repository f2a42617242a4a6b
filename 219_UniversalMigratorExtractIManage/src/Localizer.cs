/*
 * Supplies display names for agent types to the base OutputLocalizer by mapping each agent's Type
 * to a text value. Eight agent types get an entry.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.IManage
{
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// A new dictionary is built on every call, and a duplicate key in the initializer would
        /// throw ArgumentException.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            return new Dictionary<Type, string>
            {
            { typeof(Agents.ContactAgent), a.be.sj() },
            { typeof(Agents.DocumentFileAgent), a.be.sk() },
            { typeof(Agents.DocumentCategory1Agent), a.be.sl() },
            { typeof(Agents.DocumentCategory2Agent), a.be.sm() },
            { typeof(Agents.MatterAgent), a.be.sn() },
            { typeof(Agents.UserAgent), a.be.so() },
            { typeof(Agents.UserCategoryAgent), a.be.sp() },
            { typeof(Agents.UserCategoryParticipantAgent), a.be.sq() },
            };
        }
    }
}
