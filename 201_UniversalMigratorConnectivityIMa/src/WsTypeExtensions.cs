/*
 * Maps WsType custom values to their numeric index and to the index of the linked parent or child
 * custom field. All three methods return null for values outside their tables.
 */
using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public static class WsTypeExtensions {

        /// <summary>
        /// Only three links exist: Custom2's parent is 1, Custom30's parent is 29, and Custom31's
        /// parent is 30.
        /// </summary>
        public static int? TryGetParentCustomIndex(this WsType This) {
            switch (This) {
                case WsType.Custom2:
                    return 1;
                case WsType.Custom30:
                    return 29;
                case WsType.Custom31:
                    return 30;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Mirror of the parent table: Custom1 leads to 2, Custom29 to 30, and Custom30 to 31, so
        /// Custom30 has both parent 29 and child 31.
        /// </summary>
        public static int? TryGetChildCustomIndex(this WsType This) {
            switch (This) {
                case WsType.Custom1:
                    return 2;
                case WsType.Custom29:
                    return 30;
                case WsType.Custom30:
                    return 31;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Custom1 through Custom12 and Custom29 through Custom31 map to their own number; any
        /// other value returns null.
        /// </summary>
        public static int? TryGetCustomIndex(this WsType This) {
            switch (This) {
                case WsType.Custom1:
                    return 1;
                case WsType.Custom2:
                    return 2;
                case WsType.Custom3:
                    return 3;
                case WsType.Custom4:
                    return 4;
                case WsType.Custom5:
                    return 5;
                case WsType.Custom6:
                    return 6;
                case WsType.Custom7:
                    return 7;
                case WsType.Custom8:
                    return 8;
                case WsType.Custom9:
                    return 9;
                case WsType.Custom10:
                    return 10;
                case WsType.Custom11:
                    return 11;
                case WsType.Custom12:
                    return 12;
                case WsType.Custom29:
                    return 29;
                case WsType.Custom30:
                    return 30;
                case WsType.Custom31:
                    return 31;
                default:
                    return null;
            }
        }
    }
}
