/*
 * Exercises the geometry in Operations: angles, line and polyline crossings, P10 stripe filling,
 * the round trip through Clipper paths, perpendicular ticks, dashed and solid lane outlines,
 * offsets, points found by distance, and arc approximation. Shapes are built with Draw.Chain and
 * Draw.P, and outlines are read from each cHatch's first loop. Most tests pin exact coordinates,
 * so any change to ordering, rounding or which side counts as left will show up here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteRo.Colors;
using ObteRo.Geometry;
using ObteRo.Geometry.Objects;
using Xunit;
using static ObteRo.Tests.Draw;

namespace ObteRo.Tests
{
    public class OperationsTests
    {
        [Fact]
        public void AnglesAreMeasuredFromTheFirstPoint()
        {
            // The three-point angle is taken at the first point: from (0,0), the rays to (2,0) and
            // (0,5) are square, giving π/2.
            Assert.Equal(Math.PI / 4, Operations.GetAngleFrom2Points(P(1, 1), P(3, 3)), 9);
            Assert.Equal(Math.PI / 2, Operations.GetAngleBetween3Points(P(0, 0), P(2, 0), P(0, 5)), 9);
        }

        [Fact]
        public void LinesCrossAtOnePointAndParallelLinesNever()
        {
            // The two diagonals cross at (0.5,0.5). The line (3,0)-(4,1) also has slope 1, so it
            // is parallel to the rising line and yields null.
            var rising = new cLine(P(0, 0), P(1, 1), "0", null);
            Near(0.5, 0.5, Operations.GetIntersect2Lines(rising, new cLine(P(0, 1), P(1, 0), "0", null)));
            Assert.Null(Operations.GetIntersect2Lines(rising, new cLine(P(3, 0), P(4, 1), "0", null)));
        }

        [Fact]
        public void PolylinesIntersectOncePerCrossingSegmentPair()
        {
            // (0,0)-(2,2) crosses (0,2)-(2,0) at (1,1). The second segment (2,0)-(3,1) runs
            // parallel to it, so exactly one point is expected.
            var points = Operations.GetIntersect2Polylines(Chain(false, 0, 0, 2, 2), Chain(false, 0, 2, 2, 0, 3, 1));

            Near(1, 1, Assert.Single(points));
        }

        /// <summary>
        /// The outlines are sorted by their left-most start x, so stripes[i] is the i-th stripe
        /// from the left.
        /// </summary>
        static List<cPolyline> Stripes(double side)
        {
            var zone = Chain(true, 0, 0, side, 0, side, 10, 0, 10);
            Operations.ApproximatePolyline(zone, P(0, 0));
            var angleLine = new cLine(P(0, 0), P(side, 0), "0", new cColor(1));

            return Operations.P10Lanes(zone, angleLine, 1, 1)
                .Select(h => (cPolyline)((cHatch)h).Loops[0].Objects[0])
                .OrderBy(p => p.Segments.Min(s => ((cLine)s).StartPoint.X))
                .ToList();
        }

        /// <summary>
        /// Looks only at start points, which covers every vertex of a closed outline.
        /// </summary>
        static double Min(cPolyline outline, Func<cPoint, double> axis)
        {
            return outline.Segments.Min(s => axis(((cLine)s).StartPoint));
        }

        static double Max(cPolyline outline, Func<cPoint, double> axis)
        {
            return outline.Segments.Max(s => axis(((cLine)s).StartPoint));
        }

        [Fact]
        public void P10StripesAreCentredInTheZone()
        {
            // A pitch of width 1 plus gap 1 fits five stripes into 10, with 0.5 left at each side.
            // That centres them at 0.5–1.5 … 8.5–9.5, each over the full height 0 to 10.
            var stripes = Stripes(10);

            Assert.Equal(5, stripes.Count);
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(0.5 + 2 * i, Min(stripes[i], p => p.X), 6);
                Assert.Equal(1.5 + 2 * i, Max(stripes[i], p => p.X), 6);
                Assert.Equal(0, Min(stripes[i], p => p.Y), 6);
                Assert.Equal(10, Max(stripes[i], p => p.Y), 6);
            }
        }

        [Fact]
        public void P10RemainderHoldingAWholeStripeAddsOneFromTheStart()
        {
            // With side 11, five pitches of 2 leave 1, which is exactly a stripe width. The
            // stripes then start at 0 with no margin, giving six bands from 0–1 to 10–11.
            var stripes = Stripes(11);

            Assert.Equal(6, stripes.Count);
            Assert.Equal(0, Min(stripes[0], p => p.X), 6);
            Assert.Equal(11, Max(stripes[5], p => p.X), 6);
        }

        [Fact]
        public void ClipperPathRoundTripClosesBackToTheFirstPoint()
        {
            // PathToPolyline closes the open three-point chain, so three segments come back,
            // including (3.5,2.75) back to (0.25,-1). The quarter values must survive even though
            // IntPoint holds whole numbers.
            var path = Operations.PolylineToPath(Chain(false, 0.25, -1, 3.5, 0, 3.5, 2.75));
            var back = Operations.PathToPolyline(path);

            ClosedChain(back, 0.25, -1, 3.5, 0, 3.5, 2.75);
        }

        [Fact]
        public void TicksFollowThePatternAndMarkAJointInsideAShortInterval()
        {
            // Tick centres are expected at distances 0, 4, 12, at the joint (14), and at 16 along
            // the chain. The interval from 12 to 16 contains the corner.
            var ticks = Operations.GetPerpendicularLines(Chain(false, 0, 0, 14, 0, 14, 10));

            Assert.Equal(5, ticks.Count);
            var centres = ticks.Select(t => P((t.StartPoint.X + t.EndPoint.X) / 2, (t.StartPoint.Y + t.EndPoint.Y) / 2)).ToList();
            Near(0, 0, centres[0]);
            Near(4, 0, centres[1]);
            Near(12, 0, centres[2]);
            Near(14, 0, centres[3]);
            Near(14, 2, centres[4]);
            // The joint tick is square to the chord from the last tick at (12,0) to the next at (14,2).
            Near(14 - Math.Sqrt(8), Math.Sqrt(8), ticks[3].StartPoint);
            // Each tick reaches 4 to either side of its centre: the first starts at (0,4), the
            // tick at (14,2) starts at (10,2), and the joint tick's start lies √8·√2 = 4 from
            // (14,0).
            Near(0, 4, ticks[0].StartPoint);
            Near(10, 2, ticks[4].StartPoint);
        }

        [Fact]
        public void DashedLaneOutlinesAreClosedInsideASegmentAndAcrossACorner()
        {
            // Width 2, dash 3 and gap 1 with a first start of 0.5 put dashes at 0.5, 4.5, 8.5,
            // 12.5 and 16.5 over the lane length of 20. The third dash covers 1.5 on the first
            // segment and 1.5 up the second. Its inner side therefore steps at x 9 from y 1 to
            // 1.5, while its outer side runs at x 11 from y -1 to 1.5.
            var hatches = Operations.GetOffsetSpacePolylines(Chain(false, 0, 0, 10, 0, 10, 10), 2, 3, 1, 0.5, 0, "0", new cColor(3));

            Assert.Equal(5, hatches.Count);
            ClosedChain((cPolyline)((cHatch)hatches[0]).Loops[0].Objects[0], 0.5, 1, 3.5, 1, 3.5, -1, 0.5, -1);
            ClosedChain((cPolyline)((cHatch)hatches[2]).Loops[0].Objects[0], 8.5, 1, 9, 1, 9, 1.5, 11, 1.5, 11, -1, 8.5, -1);
        }

        [Fact]
        public void SolidLaneIsOneRingAtHalfWidth()
        {
            // With dash and gap both 0 there is one ring at ±1 from the lane. Its outer corner is
            // at (11,-1), its inner corner at (9,1), and its ends are square at x 0 and y 10.
            var hatch = (cHatch)Assert.Single(Operations.GetOffsetSpacePolylines(Chain(false, 0, 0, 10, 0, 10, 10), 2, 0, 0, 0, 0, "0", new cColor(3)));

            ClosedChain((cPolyline)hatch.Loops[0].Objects[0], 0, 1, 0, -1, 11, -1, 11, 10, 9, 10, 9, 1);
        }

        [Fact]
        public void CrossLinesStartEachDashOffsetSideways()
        {
            // With width -1, plain cLines come back instead of hatches. Each starts 4·i along the
            // lane, shifted to y 2, and ends at y 12.
            var lines = Operations.GetOffsetSpacePolylines(Chain(false, 0, 0, 10, 0), -1, 3, 1, 0, 2, "0", new cColor(3)).Cast<cLine>().ToList();

            Assert.Equal(3, lines.Count);
            for (int i = 0; i < 3; i++)
            {
                Near(4 * i, 2, lines[i].StartPoint);
                Near(4 * i, 12, lines[i].EndPoint);
            }
        }

        [Fact]
        public void OffsetPolylineIsMitredAtCornersAndSquareAtEnds()
        {
            // The offset lies 1 to the left. The two segments meet at (9,1) instead of
            // overlapping, and the ends are not extended past x 0 or y 10.
            var offset = Operations.GetOffsetPolyline(Chain(false, 0, 0, 10, 0, 10, 10), 1);

            Assert.Equal(2, offset.Segments.Length);
            Near(0, 1, ((cLine)offset.Segments[0]).StartPoint);
            Near(9, 1, ((cLine)offset.Segments[0]).EndPoint);
            Near(9, 1, ((cLine)offset.Segments[1]).StartPoint);
            Near(9, 10, ((cLine)offset.Segments[1]).EndPoint);
        }

        [Fact]
        public void PointsAreFoundAlongLinesAndPolylines()
        {
            // 2.5 is half the length 5 of (0,0)-(3,4), so the point is (1.5,2).
            Near(1.5, 2, Operations.GetPointAtDistance(new cLine(P(0, 0), P(3, 4), "0", null), 2.5));

            var polyline = Chain(false, 0, 0, 10, 0, 10, 10);
            int segNo = 0;
            double segDistance = 0;
            Near(3, 0, Operations.GetPointAtDistance(polyline, 3, ref segNo, ref segDistance));
            // 13 along the chain is 3 into the second segment. segNo and segDistance return 1 and
            // 10, that segment's index and the distance at which it starts. 25 is past the total
            // length of 20, so the result is null.
            Near(10, 3, Operations.GetPointAtDistance(polyline, 13, ref segNo, ref segDistance));
            Assert.Equal(1, segNo);
            Assert.Equal(10, segDistance);
            Assert.Null(Operations.GetPointAtDistance(polyline, 25, ref segNo, ref segDistance));

            Near(1, 3, Operations.GetPolarPoint(P(1, 1), Math.PI / 2, 2));

            // The perpendicular through (5,0) has length 4 and starts on the left side, at (5,2).
            var across = Operations.GetPerpendicularLine(new cLine(P(0, 0), P(10, 0), "0", null), P(5, 0), 4);
            Near(5, 2, across.StartPoint);
            Near(5, -2, across.EndPoint);
        }

        /// <summary>
        /// The arc has centre (10,5) and radius 5 and joins the two lines at (10,0) and (10,10).
        /// The clockWise flag swaps which line comes first, so the chain always runs continuously.
        /// ApproximatePolyline with P(1,1) is expected to shift every point by -1 in x and y.
        /// </summary>
        static cPolyline WithArc(bool clockWise)
        {
            var arc = new cArc(P(10, 5), 5, -Math.PI / 2, Math.PI / 2, clockWise, "0", null);
            var first = clockWise ? new cLine(P(0, 10), P(10, 10), "0", null) : new cLine(P(0, 0), P(10, 0), "0", null);
            var last = clockWise ? new cLine(P(10, 0), P(0, 0), "0", null) : new cLine(P(10, 10), P(0, 10), "0", null);
            return Operations.ApproximatePolyline(new cPolyline(new cObject[] { first, arc, last }, "0", null), P(1, 1));
        }

        [Fact]
        public void ArcsBecomeAMovedContinuousChainWithItsBounds()
        {
            var polyline = WithArc(false);
            var lines = polyline.Segments.Cast<cLine>().ToList();

            // More than 10 lines means the arc became at least 9 chords. Every chord end must lie
            // on radius 5 about the shifted centre (9,4), and each segment must share its start
            // object with the previous end. Max X may fall just short of 14, because chords can
            // miss the arc's rightmost point.
            Assert.True(lines.Count > 10);
            for (int i = 1; i < lines.Count; i++)
                Assert.Same(lines[i].StartPoint, lines[i - 1].EndPoint);
            Near(-1, -1, lines[0].StartPoint);
            Near(9, -1, lines[1].StartPoint);
            Near(9, 9, lines[lines.Count - 1].StartPoint);
            Near(-1, 9, lines[lines.Count - 1].EndPoint);
            Assert.True(lines.Skip(1).Take(lines.Count - 2).All(l => Math.Abs(Math.Sqrt(Math.Pow(l.EndPoint.X - 9, 2) + Math.Pow(l.EndPoint.Y - 4, 2)) - 5) < 1e-9));
            Near(-1, -1, polyline.BoundryBox.Min);
            Assert.Equal(9, polyline.BoundryBox.Max.Y, 6);
            Assert.InRange(polyline.BoundryBox.Max.X, 13.99, 14);
        }

        [Fact]
        public void ClockwiseArcPointsRunFromItsEndAngle()
        {
            // After the shift, a clockwise arc starts from the top at (9,9), bulges to x > 9, and
            // ends at (9,-1).
            var lines = WithArc(true).Segments.Cast<cLine>().ToList();

            Near(9, 9, lines[1].StartPoint);
            Near(9, -1, lines[lines.Count - 1].StartPoint);
            Assert.True(lines[2].StartPoint.X > 9);
        }
    }
}
