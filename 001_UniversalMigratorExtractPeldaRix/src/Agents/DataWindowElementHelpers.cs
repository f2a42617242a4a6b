/*
 * Computes the straight-line gap between the bounding rectangles of two data window elements,
 * returning 0 when they overlap or touch.
 */
using System;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    internal static class DataWindowElementHelpers
    {
        /// <summary>Calculate the shortest distance between two rectangles inside the same axis.</summary>
        public static double GetDistance(DataWindowElement rect1, DataWindowElement rect2)
        {
            // The rectangle intersects on both axis.
            if (rect1.X1 <= rect2.X2
                && rect2.X1 <= rect1.X2
                && rect1.Y1 <= rect2.Y2
                && rect2.Y1 <= rect1.Y2)
                return 0;

            // nx and ny stay 0 on an axis where the ranges overlap, so side-by-side rectangles get
            // a purely horizontal or vertical gap.
            double nx = 0, ny = 0;

            if (rect1.X2 < rect2.X1)
                nx = rect2.X1 - rect1.X2;
            else if (rect2.X2 < rect1.X1)
                nx = rect1.X1 - rect2.X2;

            if (rect1.Y2 < rect2.Y1)
                ny = rect2.Y1 - rect1.Y2;
            else if (rect2.Y2 < rect1.Y1)
                ny = rect1.Y1 - rect2.Y2;

            // Example: rect1 spans X 0..10 and Y 0..10, and rect2 spans X 13..20 and Y 14..20, so
            // nx = 3, ny = 4 and the distance is 5.
            return Math.Sqrt(nx * nx + ny * ny);
        }
    }
}
