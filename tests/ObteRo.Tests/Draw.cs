using System.Collections.Generic;
using ObteRo.Colors;
using ObteRo.Geometry.Objects;
using Xunit;

namespace ObteRo.Tests
{
    static class Draw
    {
        public static cPoint P(double x, double y)
        {
            return new cPoint(x, y, 0);
        }

        /// <summary>
        /// A polyline of cLine segments through the given x,y pairs, closed back to the first when asked.
        /// </summary>
        public static cPolyline Chain(bool closed, params double[] xy)
        {
            var lines = new List<cObject>();
            int count = xy.Length / 2;
            for (int i = 0; i < (closed ? count : count - 1); i++)
            {
                int j = (i + 1) % count;
                lines.Add(new cLine(P(xy[2 * i], xy[2 * i + 1]), P(xy[2 * j], xy[2 * j + 1]), "0", new cColor(1)));
            }
            return new cPolyline(lines.ToArray(), "0", new cColor(1));
        }

        public static void Near(double x, double y, cPoint point)
        {
            Assert.Equal(x, point.X, 6);
            Assert.Equal(y, point.Y, 6);
        }

        /// <summary>
        /// Checks the outline's start points in order and that each segment ends where the next starts, the last at the first.
        /// </summary>
        public static void ClosedChain(cPolyline outline, params double[] xy)
        {
            Assert.Equal(xy.Length / 2, outline.Segments.Length);
            for (int i = 0; i < outline.Segments.Length; i++)
            {
                var line = (cLine)outline.Segments[i];
                var next = (cLine)outline.Segments[(i + 1) % outline.Segments.Length];
                Near(xy[2 * i], xy[2 * i + 1], line.StartPoint);
                Near(next.StartPoint.X, next.StartPoint.Y, line.EndPoint);
            }
        }
    }
}
