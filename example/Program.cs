/*
 * Builds a closed 10×10 square and an open two-segment lane from x,y pairs, then prints the
 * outlines returned for each. Operations.P10Lanes fills the square with stripes, and
 * Operations.GetOffsetSpacePolylines cuts the lane into dashes. Each result is read as a cHatch
 * whose first loop's first object is a cPolyline of cLine segments.
 */
using System;
using System.Collections.Generic;
using ObteRo.Colors;
using ObteRo.Geometry;
using ObteRo.Geometry.Objects;

namespace Example
{
    /// <summary>
    /// Stripes a 10×10 zone with P10 markings, then dashes a lane along a polyline with a corner.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var zone = Chain(true, 0, 0, 10, 0, 10, 10, 0, 10);
            Operations.ApproximatePolyline(zone, new cPoint(0, 0, 0));
            // With this 10×10 zone, a horizontal angle line, width 1 and gap 1, the tests expect
            // five stripes at x 0.5–1.5, 2.5–3.5 … 8.5–9.5, each running from y 0 to 10.
            var angleLine = new cLine(new cPoint(0, 0, 0), new cPoint(10, 0, 0), "0", new cColor(1));

            Console.WriteLine("P10 stripes in the 10x10 zone, width 1, gap 1:");
            // Print casts every segment to cLine, so an outline holding any other segment type
            // throws InvalidCastException.
            foreach (cHatch hatch in Operations.P10Lanes(zone, angleLine, 1, 1))
                Print((cPolyline)hatch.Loops[0].Objects[0]);

            Console.WriteLine("Dashes of 3, gaps of 1, width 2, along (0,0)-(10,0)-(10,10):");
            var lane = Chain(false, 0, 0, 10, 0, 10, 10);
            // The tests use these same arguments and expect five outlines. The first covers x 0.5
            // to 3.5 and y -1 to 1, and the third bends round the corner at (10,0).
            foreach (cHatch hatch in Operations.GetOffsetSpacePolylines(lane, 2, 3, 1, 0.5, 0, "0", new cColor(3)))
                Print((cPolyline)hatch.Loops[0].Objects[0]);
        }

        /// <summary>
        /// Reads xy as x,y pairs, so an odd last value is dropped by the integer division. The
        /// modulo on j adds the closing segment only when closed is true: four pairs closed give
        /// four lines, the last from (0,10) to (0,0), while three pairs open give two lines.
        /// </summary>
        static cPolyline Chain(bool closed, params double[] xy)
        {
            var lines = new List<cObject>();
            int count = xy.Length / 2;
            for (int i = 0; i < (closed ? count : count - 1); i++)
            {
                int j = (i + 1) % count;
                lines.Add(new cLine(new cPoint(xy[2 * i], xy[2 * i + 1], 0), new cPoint(xy[2 * j], xy[2 * j + 1], 0), "0", new cColor(1)));
            }
            return new cPolyline(lines.ToArray(), "0", new cColor(1));
        }

        /// <summary>
        /// Lists only the start points, so for a closed outline the last segment's end, which is
        /// back at the first point, is not printed twice.
        /// </summary>
        static void Print(cPolyline outline)
        {
            var points = new List<string>();
            foreach (cLine line in outline.Segments)
                points.Add(string.Format("({0:0.##},{1:0.##})", line.StartPoint.X, line.StartPoint.Y));
            Console.WriteLine("  " + string.Join(" ", points));
        }
    }
}
