/*
 * Turns a row's type text into a CodeType, using the CodeClass already parsed for that row. The
 * checks run top to bottom and the first match wins. Attorney, StaffCategory, User and the two
 * Unknown classes accept only a null or empty type. Productivity and Financial compare the text
 * against fixed values, ignoring case.
 */
using System;
using a;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
    internal class CodeTypes
    {
        public static CodeType Parse(CodeClass CodeClass, string Type)
        {
            // A null and an empty type are treated the same by these checks.
            if (CodeClass == CodeClass.Attorney && Type.IsNullOrEmpty())
            {
                return CodeType.Staff;
            }
            if (CodeClass == CodeClass.StaffCategory && Type.IsNullOrEmpty())
            {
                return CodeType.StaffCategory;
            }
            if (CodeClass == CodeClass.User && Type.IsNullOrEmpty())
            {
                return CodeType.User;
            }
            // The static string.Equals does not throw when Type is null; a null type under
            // Productivity simply matches nothing here.
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.zb(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.OriginatingAttorney;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.ahg(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.BillingAttorney;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.afi(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.ClientType;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.ala(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.ResponsibleAttorney;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.alb(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.ClientGroup;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.afj(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.Location;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.alc(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.MatterGroup;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.agc(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.ReferredBy;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.agd(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.MatterType;
            }
            if (CodeClass == CodeClass.Productivity && string.Equals(Type, ba.ald(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.Department;
            }
            if (CodeClass == CodeClass.Unknown_Q && Type.IsNullOrEmpty())
            {
                return CodeType.Unknown_Q;
            }
            if (CodeClass == CodeClass.Unknown_R && Type.IsNullOrEmpty())
            {
                return CodeType.Unknown_R;
            }
            // The value compared here is also used for Productivity ClientType, and the one two
            // checks below is also used for MatterGroup. The class test alone decides which result
            // is returned.
            if (CodeClass == CodeClass.Financial && string.Equals(Type, ba.afi(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.CostCode;
            }
            if (CodeClass == CodeClass.Financial && string.Equals(Type, ba.ale(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.ActivityCode;
            }
            if (CodeClass == CodeClass.Financial && string.Equals(Type, ba.alc(), StringComparison.OrdinalIgnoreCase))
            {
                return CodeType.TaskCode;
            }
            // Any other combination, such as Attorney with a non-empty type or class Unknown with
            // any type, yields Unknown instead of throwing.
            return CodeType.Unknown;
        }
    }
}
