/*
 * Static 2D geometry helpers that turn polylines into marking geometry: tick lines across a path,
 * equidistant offset copies, solid-hatched bands or dashes along a path, and stripes clipped to a
 * zone. ApproximatePolyline prepares input by turning arcs into chords, shifting and scaling every
 * point and filling the bounding box that P10Lanes later reads. Most methods cast every segment to
 * cLine, so arcs must be approximated first. The dash and tick generators walk the segments with a
 * running distance that carries over from one segment into the next. P10Lanes hands rectangles and
 * the zone to ClipperLib as integer paths scaled by ConvertScaleFactor and turns each clipped
 * result back into a hatch.
 */
using ObteRo.Colors;
using ObteRo.Geometry.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteRo.Geometry
{
    /// <summary>
    /// Every member is static, so the fields below are shared by all callers; HelpLines in
    /// particular is one list for the whole process.
    /// </summary>
    public class Operations
    {
        /// <summary>
        /// Скейл фактор для приближения дуг до линий
        /// </summary>
        private static double ApproximateDistance = 1;
        /// <summary>
        /// Скейл фактор для создания сегментов и лейнов
        /// </summary>
        private static double ScaleFactor = 1;
        /// <summary>
        /// Масштаб в котором будут работать скейлы
        /// </summary>
        private static double ConvertScaleFactor = 100000000;

        /// <summary>
        /// Эта статичная переменная обновляется при каждом создании полилинии, в ней будут сохраняться все вспомогательные объекты
        /// </summary>
        public static List<cLine> HelpLines = new List<cLine>();

        /// <summary>
        /// Получить угол между тремя точками
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        public static double GetAngleBetween3Points(cPoint p1, cPoint p2, cPoint p3)
        {
            // Signed turn at p1 from ray p1→p2 to ray p1→p3, counterclockwise positive, with no
            // normalisation, so the result lies in (-2π, 2π); for p1=(0,0), p2=(1,0), p3=(0,1) it
            // is π/2 − 0 = π/2.
            double angle = Math.Atan2(p3.Y - p1.Y, p3.X - p1.X) - Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
            
            return angle;
        }

        /// <summary>
        /// Получить угол направления от первой точки ко второй
        /// </summary>
        /// <param name="point0"></param>
        /// <param name="point1"></param>
        /// <returns></returns>
        public static double GetAngleFrom2Points(cPoint point0, cPoint point1)
        {
            // Direction in radians in (-π, π], zero along +X; from (0,0) to (0,1) this gives π/2.
            double angle = Math.Atan2(point1.Y - point0.Y, point1.X - point0.X);
            return angle;
        }

        /// <summary>
        /// Получить точки пересечения между двумя полилиниями
        /// </summary>
        /// <param name="polyline0"></param>
        /// <param name="polyline1"></param>
        /// <returns></returns>
        public static List<cPoint> GetIntersect2Polylines(cPolyline polyline0, cPolyline polyline1)
        {
            // Tests every segment of one polyline against every segment of the other, which costs
            // n·m checks. The points come from the infinite lines through the segments, so they
            // can lie outside both segments, and a vertex shared by several pairs can appear more
            // than once.
            var intersectPoints = new List<cPoint>();

            // The foreach casts each segment to cLine, so a polyline that still holds arcs fails
            // here.
            foreach (cLine lineSeg0 in polyline0.Segments)
            {
                foreach (cLine lineSeg1 in polyline1.Segments)
                {
                    cPoint intersectPoint = GetIntersect2Lines(lineSeg0, lineSeg1);

                    if (intersectPoint != null)
                    {
                        intersectPoints.Add(intersectPoint);
                    }
                }
            }
            return intersectPoints;
        }

        /// <summary>
        /// Writes each line as A·x + B·y = C and solves the pair by Cramer's rule, for infinite
        /// lines rather than bounded segments. Example: (0,0)-(2,2) gives A1=2, B1=-2, C1=0;
        /// (0,2)-(2,0) gives A2=-2, B2=-2, C2=-4; det = -8, so x = (0 − 8)/-8 = 1 and y = (−8 −
        /// 0)/-8 = 1.
        /// </summary>
        public static cPoint GetIntersect2Lines(cLine line0, cLine line1)
        {
            cPoint p1 = line0.StartPoint;
            cPoint p2 = line0.EndPoint;

            cPoint p3 = line1.StartPoint;
            cPoint p4 = line1.EndPoint;

            double A1 = p2.Y - p1.Y;
            double B1 = p1.X - p2.X;

            double C1 = (A1 * p1.X) + (B1 * p1.Y);

            double A2 = p4.Y - p3.Y;
            double B2 = p3.X - p4.X;

            double C2 = (A2 * p3.X) + (B2 * p3.Y);

            double det = (A1 * B2) - (A2 * B1);

            // A zero determinant means the lines are parallel or coincident, or one of them has
            // zero length. Only an exact zero returns null; nearly parallel lines give a point
            // very far away.
            if (det == 0)
            {
                return null;
            }
            else
            {
                double x = ((B2 * C1) - (B1 * C2)) / det;
                double y = ((A1 * C2) - (A2 * C1)) / det;
                return new cPoint(x, y, 0);
            }
        }

        /// <summary>
        /// Разметка P10 в зоне поллиинии
        /// </summary>
        /// <param name="polyline0"></param>
        /// <param name="angleLine"></param>
        /// <param name="laneWidth"></param>
        /// <param name="laneDistance"></param>
        /// <returns></returns>
        public static List<cObject> P10Lanes(cPolyline polyline0, cLine angleLine, double laneWidth, double laneDistance)
        {
            // Builds stripes of width laneWidth with gaps of laneDistance, running along angleLine
            // and centred on its length. It makes each stripe as a long rectangle across the zone,
            // clips all of them to polyline0 with ClipperLib and returns one solid hatch per
            // clipped piece. polyline0 must already have BoundryBox set and contain only line
            // segments.
            string layer = "0";
            cColor color = new cColor(1);

            var paths = new List<List<ClipperLib.IntPoint>>();
            var cObjects = new List<cObject>();

            //Выясняем угол
            var pFrom = cPoint.GetCoordinates(angleLine.StartPoint);
            // angleLine sets both the direction the stripes advance in and the length they are
            // centred on.
            var pTo = cPoint.GetCoordinates(angleLine.EndPoint);
            var angle = GetAngleFrom2Points(pFrom, pTo);

            var lineLength = GetLineLength(angleLine);
            var laneTotalWidth = laneWidth + laneDistance;

            // The whole part counts complete stripe-plus-gap pairs, and the fraction times
            // laneTotalWidth is the leftover length; it is rounded to 6 places so that float noise
            // cannot decide whether one more stripe fits.
            var lanesCount = lineLength / laneTotalWidth;
            var lanesCountTrunc = Math.Truncate(lanesCount);
            var lastLaneWidth = lanesCount - lanesCountTrunc;
            lastLaneWidth *= laneTotalWidth;
            double lastLaneDistance = 0;

            var lanesLength = lanesCountTrunc * laneTotalWidth;
            lastLaneWidth = Math.Round(lastLaneWidth, 6);
            // Example with length 10, width 2 and gap 1: 3 pairs use 9 and leave 1, which is less
            // than 2. The trailing gap of the last pair is added back, so the margin is (10 − 9 +
            // 1)/2 = 1 and stripes cover 1–3, 4–6 and 7–9. With length 11.5 the leftover 2.5 fits
            // a fourth stripe, giving a margin of (11.5 − 11)/2 = 0.25.
            if (lastLaneWidth >= laneWidth)
            {
                lanesLength += laneWidth;
                lastLaneDistance = (lineLength - lanesLength) * 0.5;
                lanesLength += laneDistance;
            }
            else
            {
                lastLaneDistance = (lineLength - lanesLength + laneDistance) * 0.5;
            }
            lineLength = lanesLength;
            // Cross lines run perpendicular to the stripe direction. Extending each one by twice
            // the larger bounding-box side both ways lets it pass fully across the zone before
            // clipping.
            double gridAngle = angle + (Math.PI / 2);
            double zoneWidth = polyline0.BoundryBox.Max.X - polyline0.BoundryBox.Min.X;
            double zoneHeight= polyline0.BoundryBox.Max.Y - polyline0.BoundryBox.Min.Y;
            double pdist = Math.Max(zoneWidth, zoneHeight)*2;
            var increase = true;
            var distanceAlong = laneWidth;
            pFrom = GetPolarPoint(pFrom, angle, lastLaneDistance);


            var tempLines = new List<cLine>();
            // Each pass drops one cross line at pFrom. The passes alternate between a stripe's
            // leading edge and its trailing edge, and every second pass closes a rectangle. For
            // the 10/2/1 case, edges fall at 1, 3, 4, 6, 7 and 9, and the loop stops once the
            // counter reaches 10, past lineLength 9.
            while (lastLaneDistance <= lineLength)
            {
                var pPlus = GetPolarPoint(pFrom, gridAngle, pdist);
                var pMinus = GetPolarPoint(pFrom, gridAngle, pdist * -1);

                

                var line = new cLine(pPlus, pMinus, layer, color);
                tempLines.Add(line);

                // pFrom advances by the old distanceAlong (laneWidth, then laneDistance). The
                // counter at the end of the loop adds the newly switched value (laneDistance, then
                // laneWidth), so it moves by the same total per rectangle but in the opposite
                // order.
                pFrom = GetPolarPoint(pFrom, angle, distanceAlong);

                if (increase)
                {
                    distanceAlong = laneDistance;
                    increase = false;
                }
                else
                {
                    distanceAlong = laneWidth;
                    increase = true;

                    // The two cross lines become a closed quadrilateral: first line forward, its
                    // end to the second line's end, second line backward, then back to the first
                    // start. A single unpaired line left when the loop ends is dropped.
                    var p0 = new cLine(tempLines[0].StartPoint, tempLines[0].EndPoint, layer, color);
                    var p1 = new cLine(tempLines[0].EndPoint, tempLines[1].EndPoint, layer, color);
                    var p2 = new cLine(tempLines[1].EndPoint, tempLines[1].StartPoint, layer, color);
                    var p3 = new cLine(tempLines[1].StartPoint, tempLines[0].StartPoint, layer, color);

                    tempLines.Clear();
                    tempLines.Add(p0);
                    tempLines.Add(p1);
                    tempLines.Add(p2);
                    tempLines.Add(p3);


                    var cObject = new cPolyline(tempLines.ToArray(), layer, new cColor(3));
                    cObjects.Add(cObject);

                    tempLines.Clear();
                }
                lastLaneDistance += distanceAlong;
            }
            // The rectangles are subject paths and the zone outline is the clip path. The
            // intersection keeps only the stripe parts inside the zone, and a stripe that the zone
            // cuts in two comes back as two paths.
            var conv = new ClipperLib.Clipper(0);
            foreach (cPolyline p in cObjects)
            {
                conv.AddPath(PolylineToPath(p), ClipperLib.PolyType.ptSubject, true);
            }
            conv.AddPath(PolylineToPath(polyline0), ClipperLib.PolyType.ptClip, true);
            conv.Execute(ClipperLib.ClipType.ctIntersection, paths, ClipperLib.PolyFillType.pftEvenOdd);
            cObjects.Clear();
            // Each clipped path becomes a one-loop solid hatch, and the rectangles are cleared
            // first, so the returned list holds hatches only.
            foreach (var path in paths)
            {
                var objects = new List<cObject>();
                objects.Add(PathToPolyline(path));
                var cLoop = new cLoop(0, objects);
                var cLoops = new List<cLoop>();
                cLoops.Add(cLoop);
 
                var cHatch= new cHatch(cLoops.ToArray(),  "SOLID", 1, layer, color);
                cObjects.Add(cHatch);
            }


            return cObjects;
        }

        #region Clipper
        /// <summary>
        /// Конвертация в контур
        /// </summary>
        /// <param name="intPoints"></param>
        /// <returns></returns>
        public static cPolyline PathToPolyline(List<ClipperLib.IntPoint> intPoints)
        {
            // Scales the integer points back down and links consecutive points with lines, then
            // closes the ring. A path with fewer than two points leaves lines empty, and lines[0]
            // then throws.
            var polyline = new cPolyline();
            var lines = new List<cLine>();
            string _layer = "0";
            cColor _color = new cColor(1);
            polyline.Layer = _layer;
            polyline.Color = new cColor(1);
            cPoint prevPoint = null;
            foreach (var p in intPoints)
            {
                var point = new cPoint(p.X / ConvertScaleFactor, p.Y / ConvertScaleFactor, 0);
                if (prevPoint != null)
                {
                    var line = new cLine(prevPoint, point, _layer, _color);
                    lines.Add(line);
                }

                prevPoint = cPoint.GetCoordinates(point);
            }
            // Closes the outline from the last point back to the first, because Clipper paths do
            // not repeat their first vertex.
            var lastLine = new cLine(prevPoint, lines[0].StartPoint, _layer, _color);
            lines.Add(lastLine);

            polyline.Segments = lines.ToArray();

            return polyline;
        }
        /// <summary>
        /// Конвертация в кусочек
        /// </summary>
        /// <param name="polyline"></param>
        /// <returns></returns>
        public static List<ClipperLib.IntPoint> PolylineToPath(cPolyline polyline)
        {
            // Emits the first segment's start once, then the end point of every segment, each
            // scaled by ConvertScaleFactor. A closed polyline therefore yields its first point
            // again at the end, and an empty polyline yields an empty path.
            var intPoints = new List<ClipperLib.IntPoint>();
            foreach (cLine segment in polyline.Segments)
            {
                if (intPoints.Count == 0)
                {
                    intPoints.Add(new ClipperLib.IntPoint(segment.StartPoint.X * ConvertScaleFactor, segment.StartPoint.Y * ConvertScaleFactor));
                }

                intPoints.Add(new ClipperLib.IntPoint(segment.EndPoint.X * ConvertScaleFactor, segment.EndPoint.Y * ConvertScaleFactor));
            }
            return intPoints;
        }
        #endregion

        /// <summary>
        /// Создание перпендикулярных линий
        /// </summary>
        public static List<cLine> GetPerpendicularLines(cPolyline polyline)
        {
            // Places ticks 8 long across the polyline at alternating spacings of 4 then 8, giving
            // pairs of ticks 4 apart with 8 between pairs. The 8 passed to GetPerpendicularLine is
            // the tick length and is separate from lengthGapPerpendicularLines.
            var lengthPerpendicularLines = 4;

            var lengthGapPerpendicularLines = 8;

            var startPosition = true;

            //Начальное значение интервала
            double spacingInterval = 0;

            //Общая длина
            double totalLength = 0;

            var perpendicularLines = new List<cLine>();

            var gapLines = new List<cLine>();
            var tempLines = new List<cLine>();
            var prevPoint = new cPoint();

            foreach (cLine segment in polyline.Segments)
            {
                var pathLengthLine = GetLineLength(segment);

                // totalLength is the position inside the current segment. A 10-long segment gets
                // ticks at 0 and 4, then 12 overshoots, and 12 − 10 = 2 carries over as the first
                // position on the next segment.
                while (totalLength < pathLengthLine)
                {
                    if (startPosition)
                    {
                        spacingInterval = lengthPerpendicularLines;
                        startPosition = false;
                        var linePoint = GetPointAtDistance(segment, totalLength);
                        // The first tick of a pair remembers its point, so that a pair split by a
                        // corner can aim the corner tick from it.
                        var perpendicularLine = GetPerpendicularLine(segment, linePoint, 8);

                        perpendicularLines.Add(perpendicularLine);
                        prevPoint = linePoint;
                    }
                    else
                    {
                        spacingInterval = lengthGapPerpendicularLines;
                        startPosition = true;
                        var curLine = segment;
                        // gapLines holds segments that ended between the two ticks of a pair. For
                        // each of them an extra tick is placed at its end point, the corner,
                        // before the closing tick of the pair.
                        if (gapLines.Count > 0)
                        {
                            tempLines.Clear();
                            var tempPoint = prevPoint;
                            var linesTemp = new List<cLine>();
                            linesTemp.AddRange(gapLines);
                            linesTemp.RemoveAt(0);

                            // Builds one direction line per gap segment. In the common
                            // single-segment case this is just the chord from the first tick's
                            // point to the closing tick's point, so the corner tick stands across
                            // that chord. Example: a 3-long segment has a tick at 0, the pair
                            // closes at 1 on the next segment, and the corner tick is turned to
                            // match the chord.
                            foreach (var l in linesTemp)
                            {
                                tempLines.Add(new cLine(tempPoint, l.EndPoint, "0", new cColor(1)));
                                tempPoint = l.StartPoint;
                            }
                            var lastPoint = GetPointAtDistance(segment, totalLength);
                            tempLines.Add(new cLine(tempPoint, lastPoint, "0", new cColor(1)));

                            int countIterator = 0;
                            foreach (var l in gapLines)
                            {
                                curLine = tempLines[countIterator];

                                var curPoint = l.EndPoint;
                                var perpendicularLine2 = GetPerpendicularLine(curLine, curPoint, 8);

                                perpendicularLines.Add(perpendicularLine2);
                                countIterator++;
                            }

                            gapLines.Clear();
                        }

                        var linePoint = GetPointAtDistance(segment, totalLength);
                        var perpendicularLine = GetPerpendicularLine(segment, linePoint, 8);

                        perpendicularLines.Add(perpendicularLine);
                    }
                    totalLength += spacingInterval;
                }
                // If the segment ends while the pair is still open, the segment is remembered so
                // its corner gets a tick. Any entries still pending when the polyline ends produce
                // no tick.
                if (!startPosition)
                {
                    gapLines.Add(segment);
                }

                // Subtracting the segment length turns the overshoot into the distance from the
                // next segment's start.
                totalLength -= pathLengthLine;
            }

            return perpendicularLines;
        }

        /// <summary>
        /// Создание полилиний с эквидистантным смещением и с заданными интервалами пространств
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="laneWidth"></param>
        /// <param name="laneLength"></param>
        /// <param name="laneSpace"></param>
        /// <param name="startDistance"></param>
        /// <param name="yOffset"></param>
        /// <param name="layer"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static List<cObject> GetOffsetSpacePolylines(cPolyline polyline, double laneWidth, double laneLength, double laneSpace, double startDistance, double yOffset, string layer, cColor color)
        {
            //Создание линий в начале каждого сегмента
            bool segLines = false;
            // A laneWidth of exactly -1 switches to emitting a short cross line at each dash start
            // instead of hatched dashes. laneWidth is then halved, so each offset edge sits half
            // the width from the centre line.
            if(laneWidth == -1)
            {
                segLines = true;
            }
            //Смещение по ширине
            laneWidth *= 0.5;

            //Очистка вспомогательных линий
            HelpLines.Clear();

            //Начальная позиция
            bool startPosition = true;

            //Начальное значение интервала
            double spacingInterval = laneLength;

            //Общая длина
            double totalLength = startDistance;

            //Линии левой плоскости
            var lineListLeft = new List<cLine>();

            //Лист для пропущенных линий
            var skipLineList = new List<int>();

            var cObjects = new List<cObject>();

            //Для связки в рамку
            var prevPoint = new cPoint();

            //Линия из получившегося смещения
            var firstLineFromOffset = (cLine)polyline.Segments[0];

            //Линия смешенная от исходной полилинии под этот сегмен полилинии
            var prevOffsetLine = (cLine)polyline.Segments[0];
            if (polyline.Segments.Length > 1)
            {
                prevOffsetLine = (cLine)polyline.Segments[1];
            }

            var curLineCoordinates = cLine.GetLineCoordinates(firstLineFromOffset);
            var prevLineCoordinates = cLine.GetLineCoordinates(prevOffsetLine);

            //Разметка
            var mainPoints = new List<cPoint>();
            // With a positive dash length and positive spacing, the path is cut into dashes of
            // laneLength separated by laneSpace, with the first dash starting at startDistance.
            // Each dash follows the corners of the path and is offset sideways by yOffset.
            // Otherwise a single continuous band covers the whole polyline.
            if (laneLength > 0 && laneSpace > 0)
            {
                //Индекс сегмента
                int segmentIndex = 1;
                foreach (cLine segment in polyline.Segments)
                {
                    var pathLengthLine = GetLineLength(segment);
                    // Same carry-over walk as GetPerpendicularLines: startDistance is the first
                    // position in segment 0, and an overshoot past a segment's end becomes the
                    // starting position in the next segment.
                    while (totalLength < pathLengthLine)
                    {
                        // Dash start: the point opens the list of centre-line points for this
                        // dash.
                        if (startPosition)
                        {
                            spacingInterval = laneLength;
                            startPosition = false;
                            var linePoint = GetPointAtDistance(segment, totalLength);
                            mainPoints.Add(linePoint);
                            prevPoint = linePoint;
                            if (segLines)
                            {
                                // Cross-line mode: the line starts yOffset to the left of the
                                // segment, relative to its direction, and runs 10 further in the
                                // same perpendicular direction.
                                var perpendicularLinePoint = GetPointAtDistance(segment, totalLength);
                                perpendicularLinePoint = GetPerpendicularPoint(null, segment, perpendicularLinePoint, yOffset);
                                var perpendicularLinePoint2 = GetPerpendicularPoint(null, segment, perpendicularLinePoint, 10);

                                var perpendicularLine = new cLine(perpendicularLinePoint, perpendicularLinePoint2, layer, color);
                                cObjects.Add(perpendicularLine);
                            }
                        }
                        else
                        {
                            // Dash end: in normal mode, the corners the dash passed through are
                            // added first so that the centre line bends with the path.
                            spacingInterval = laneSpace;
                            startPosition = true;
                            if (!segLines)
                            {
                                if (skipLineList.Count > 0)
                                {
                                    foreach (var intLine in skipLineList)
                                    {
                                        cLine skipSegment = null;
                                        if (intLine < polyline.Segments.Length)
                                        {
                                            // The start of the following segment is the corner at
                                            // the end of the segment recorded when the dash ran
                                            // past it. An entry is only read once a later segment
                                            // is being walked, so index intLine + 1 exists.
                                            skipSegment = (cLine)polyline.Segments[intLine + 1];
                                        }
                                        cPoint skipPoint = cPoint.GetCoordinates(skipSegment.StartPoint);
                                        mainPoints.Add(skipPoint);
                                    }
                                    skipLineList.Clear();
                                }
                                var linePoint = GetPointAtDistance(segment, totalLength);
                                mainPoints.Add(linePoint);

                                //Контур
                                cPoint prevPoint2 = null;
                                var newLinesFromPoints = new List<cObject>();
                                // Joins the collected points into the dash's centre-line polyline.
                                // A dash without corners becomes a single line.
                                foreach (var p in mainPoints)
                                {
                                    if (prevPoint2 != null)
                                    {
                                        var l = new cLine(prevPoint2, p, layer, color);
                                        newLinesFromPoints.Add(l);
                                    }
                                    prevPoint2 = p;
                                }
                                mainPoints.Clear();

                                var pl = new cPolyline(newLinesFromPoints.ToArray(), layer, color);
                                // The centre line is shifted yOffset sideways first, then copied
                                // half the width to each side. Example: laneWidth 0.2 and yOffset
                                // 1 give edges at 1.1 and 0.9 from the path.
                                pl = GetOffsetPolyline(pl, yOffset);
                                var contour = GetOffsetPolyline(pl, laneWidth);
                                var contourReverse = GetOffsetPolyline(pl, laneWidth * -1);

                                newLinesFromPoints.Clear();
                                newLinesFromPoints.AddRange(contour.Segments.ToList());

                                var contourReverseSegmentsList = new List<cObject>();
                                contourReverseSegmentsList.AddRange(contourReverse.Segments);
                                // The far edge is reversed and each of its segments is flipped, so
                                // that the outline runs along the near edge, across the end, back
                                // along the far edge, and across the start.
                                contourReverseSegmentsList.Reverse();

                                var Line0 = (cLine)contour.Segments[contour.Segments.Length - 1];
                                var Line1 = (cLine)contourReverse.Segments[contourReverse.Segments.Length - 1];

                                // The end cap joins the last point of the near edge to the end of
                                // the far edge's last segment, in the far edge's original order.
                                newLinesFromPoints.Add(new cLine(Line0.EndPoint, Line1.EndPoint, layer, color));

                                foreach (cLine l in contourReverseSegmentsList)
                                {
                                    newLinesFromPoints.Add(new cLine(l.EndPoint, l.StartPoint, layer, color));
                                }

                                // After the reversal, the last entry is the far edge's first
                                // segment, so its start point together with the near edge's first
                                // start closes the ring.
                                Line0 = (cLine)contourReverseSegmentsList[contourReverse.Segments.Length - 1];
                                Line1 = (cLine)contour.Segments[0];

                                newLinesFromPoints.Add(new cLine(Line0.StartPoint, Line1.StartPoint, layer, color));

                                var resultContour = new cPolyline(newLinesFromPoints.ToArray(), layer, color);

                                //Штриховка применяется к линиям для контуров, для того что бы линии в штриховку попали нужно
                                //добавить в обькт полилинии
                                var objects2 = new List<cObject>();
                                objects2.Add(resultContour);
                                var loop = new cLoop(0, objects2);

                                var cLoops = new List<cLoop>();
                                cLoops.Add(loop);

                                var hatch = new cHatch(cLoops.ToArray(), "SOLID", 1, layer, color);
                                cObjects.Add(hatch);
                            }
                        }
                        curLineCoordinates = cLine.GetLineCoordinates(segment);

                        if (segmentIndex < polyline.Segments.Length)
                        {
                            prevOffsetLine = (cLine)polyline.Segments[segmentIndex];
                            prevLineCoordinates = cLine.GetLineCoordinates(prevOffsetLine);
                        }

                        totalLength += spacingInterval;
                    }
                    if (!startPosition)
                    {
                        // Records the index of the segment that ended inside an open dash;
                        // segmentIndex runs one ahead of the zero-based index.
                        skipLineList.Add(segmentIndex - 1);
                    }
                    // Distance already walked in this segment is removed, so the next segment
                    // continues the same dash or gap.
                    totalLength -= pathLengthLine;

                    segmentIndex++;
                }
            }
            else
            {
                // Band mode: the two edges sit at yOffset ± half width. The outline goes start
                // cap, minus edge forward, end cap, plus edge backward, and is filled as one solid
                // hatch.
                var offsetPolylinePlus = GetOffsetPolyline(polyline, laneWidth + yOffset);
                var offsetPolylineMinus = GetOffsetPolyline(polyline, laneWidth * -1 + yOffset);

                var offsetPolylinePlusLineFirst = cLine.GetLineCoordinates((cLine)offsetPolylinePlus.Segments[0]);
                var offsetPolylinePlusLineLast = cLine.GetLineCoordinates((cLine)offsetPolylinePlus.Segments[offsetPolylinePlus.Segments.Length - 1]);
                var offsetPolylineMinusLineFirst = cLine.GetLineCoordinates((cLine)offsetPolylineMinus.Segments[0]);
                var offsetPolylineMinusLineLast = cLine.GetLineCoordinates((cLine)offsetPolylineMinus.Segments[offsetPolylineMinus.Segments.Length - 1]);

                lineListLeft.Add(new cLine(cPoint.GetCoordinates(offsetPolylinePlusLineFirst.StartPoint), cPoint.GetCoordinates(offsetPolylineMinusLineFirst.StartPoint), layer, color));

                foreach (cLine l in offsetPolylineMinus.Segments)
                {
                    lineListLeft.Add(cLine.GetLineCoordinates(l));
                }

                lineListLeft.Add(new cLine(cPoint.GetCoordinates(offsetPolylineMinusLineLast.EndPoint), cPoint.GetCoordinates(offsetPolylinePlusLineLast.EndPoint), layer, color));

                //Линии правой плоскости
                var lineListRight = new List<cLine>();

                foreach (cLine l in offsetPolylinePlus.Segments)
                {
                    lineListRight.Add(new cLine(cPoint.GetCoordinates(l.EndPoint), cPoint.GetCoordinates(l.StartPoint), layer, color));
                }

                // Flipping each segment and then reversing the list makes the plus edge run from
                // its end back to its start, joining the end cap to the start cap.
                lineListRight.Reverse();
                lineListLeft.AddRange(lineListRight);

                var outline = new cPolyline(lineListLeft.ToArray(), layer, color);

                var outLoopObjects = new List<cObject>();
                outLoopObjects.Add(outline);
                var loop = new cLoop(0, outLoopObjects);
                var loopList = new List<cLoop>();
                loopList.Add(loop);
                var hatch = new cHatch(loopList.ToArray(), "SOLID", 1, layer, color);
                cObjects.Add(hatch);
            }
            return cObjects;
        }

        /// <summary>
        /// Создание эквидистантно смещенной полилинии
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static cPolyline GetOffsetPolyline(cPolyline polyline, double offset)
        {
            // Offsets each segment using its neighbours, so that interior corners are mitred.
            // Output segments always get layer "0" and colour 3.
            var lines = new List<cLine>();
            var pl = new cPolyline();
            var layer = "0";
            var color = new cColor(3);
            pl.Layer = layer;
            pl.Color = color;
            cLine prevLine = null;
            cLine nextLine = null;
            int count = 1;
            foreach (cLine line in polyline.Segments)
            {
                if (count < polyline.Segments.Length)
                {
                    var next = (cLine)polyline.Segments[count];
                    nextLine = cLine.GetLineCoordinates(next);
                }
                else
                {
                    nextLine = null;
                }
                // The first segment has no previous line and the last has no next one, so their
                // free ends are offset straight along the normal.
                var newline = GetOffsetLine(line, prevLine, nextLine, offset);     //вычисляем координаты смещенного отрезка
                // The end of segment i and the start of segment i+1 are computed from the same
                // pair of lines. When the input corners coincide, the offset corners coincide too.
                prevLine = cLine.GetLineCoordinates(line);
                lines.Add(newline);
                count++;
            }
            pl.Segments = lines.ToArray();

            return pl;
        }

        /// <summary>
        /// Получение точки экидистантно смещенного сегмента полилинии
        /// </summary>
        /// <param name="line"></param>
        /// <param name="prevLine"></param>
        /// <param name="nextLine"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static cLine GetOffsetLine(cLine line, cLine prevLine, cLine nextLine, double offset)
        {
            // Start and end points are offset separately, so the result may differ in length from
            // the input, growing on one side of a bend and shrinking on the other.
            cPoint startPoint = GetPerpendicularPoint(prevLine, line,line.StartPoint, offset);
            cPoint endPoint = GetPerpendicularPoint(line, nextLine,line.EndPoint, offset);


            return new cLine(startPoint, endPoint, "0", new cColor(1));
        }

        /// <summary>
        /// Получить перпендикулярную точку
        /// </summary>
        /// <param name="prevLine"></param>
        /// <param name="nextLine"></param>
        /// <param name="startPoint"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static cPoint GetPerpendicularPoint(cLine prevLine, cLine nextLine, cPoint startPoint, double length)
        {
            // Moves startPoint by length along the left normal. At least one of prevLine and
            // nextLine must be given, otherwise p0 and p1 stay null. When only one is given, its
            // direction sets the normal.
            cPoint p0 = null;
            cPoint p1 = null;

            //Проверяем есть ли след линия и пред линия
            if (nextLine != null)
            {
                p0 = cPoint.GetCoordinates(nextLine.StartPoint);
                p1 = cPoint.GetCoordinates(nextLine.EndPoint);
            }
            if (prevLine != null)
            {
                p0 = cPoint.GetCoordinates(prevLine.StartPoint);
                p1 = cPoint.GetCoordinates(prevLine.EndPoint);
            }

            // At a corner, the points 0.01 back along prevLine and 0.01 forward along nextLine are
            // equally far from the vertex. The perpendicular to the chord between them is
            // therefore the bisector of the corner, which is the mitre direction.
            if (nextLine != null && prevLine != null)
            {
                var prevOff = new cLine();
                prevOff.StartPoint = cPoint.GetCoordinates(prevLine.EndPoint);
                prevOff.EndPoint = cPoint.GetCoordinates(prevLine.StartPoint);
                p0 = GetPointAtDistance(prevOff, 0.01);

                var nextOff = new cLine();
                nextOff.StartPoint = cPoint.GetCoordinates(nextLine.StartPoint);
                nextOff.EndPoint = cPoint.GetCoordinates(nextLine.EndPoint);
                p1 = GetPointAtDistance(nextOff, 0.01);
            }

            var line = new cLine();
            line.StartPoint = cPoint.GetCoordinates(p0);
            line.EndPoint = cPoint.GetCoordinates(p1);

            double angle = Math.Atan2(line.EndPoint.Y - line.StartPoint.Y, line.EndPoint.X - line.StartPoint.X);
            // Adding π/2 turns the direction counterclockwise, so a positive length moves to the
            // left of the travel direction in a y-up frame.
            angle += Math.PI / 2;

            double distance = length;

            if (prevLine != null && nextLine != null)
            {
                // The mitre must be longer than the offset by 1/sin(half the corner angle). For a
                // straight continuation the angle is ±π and the distance stays at length. For a
                // right angle it is about 1.414 × length. As the corner closes toward zero, the
                // distance grows without limit.
                double angleBetween = GetAngleBetween3Points(prevLine.EndPoint, prevLine.StartPoint, nextLine.EndPoint);
                distance = Math.Abs((length / Math.Sin(angleBetween * 0.5)));
                // Math.Abs drops the sign of the sine, so the sign of length is put back to keep
                // negative offsets on the right side.
                if (length < 0)
                {
                    distance *= -1;
                }
            }

            double x = startPoint.X + distance * Math.Cos(angle);
            double y = startPoint.Y + distance * Math.Sin(angle);
            cPoint perpendicularPoint = new cPoint(x, y, 0);

            return perpendicularPoint;
        }

        /// <summary>
        /// Создание перпендикулярной линии
        /// </summary>
        /// <param name="line"></param>
        /// <param name="startPoint"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static cLine GetPerpendicularLine(cLine line, cPoint startPoint, double length)
        {
            // Returns a line of total length `length` centred on startPoint and perpendicular to
            // `line`, running from its left side to its right. A length of 8 puts each end 4 away.
            cPoint p0 = line.StartPoint;
            cPoint p1 = line.EndPoint;

            length *= 0.5;

            double angle = Math.Atan2(p1.Y - p0.Y, p1.X - p0.X);
            double perpendicularAngle = angle + (Math.PI / 2);
            double perpendicularAngle2 = angle - (Math.PI / 2);

            double x = startPoint.X + length * Math.Cos(perpendicularAngle);
            double y = startPoint.Y + length * Math.Sin(perpendicularAngle);

            double x2 = startPoint.X + length * Math.Cos(perpendicularAngle2);
            double y2 = startPoint.Y + length * Math.Sin(perpendicularAngle2);

            cPoint perpendicularPoint = new cPoint(x, y, 0);
            cPoint perpendicularPoint2 = new cPoint(x2, y2, 0);

            return new cLine(perpendicularPoint, perpendicularPoint2, "0", new cColor(1));
        }

        /// <summary>
        /// Получение длины линии
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static double GetLineLength(cLine line)
        {
            // Plain Euclidean length in the XY plane; Z is ignored.
            double p0X = line.StartPoint.X;
            double p0Y = line.StartPoint.Y;

            double p1X = line.EndPoint.X;
            double p1Y = line.EndPoint.Y;

            double dx = p1X - p0X;
            double dy = p1Y - p0Y;
            var length = Math.Sqrt((dx * dx) + (dy * dy));
            return length;
        }

        /// <summary>
        /// Получение точки линии с заданной дистанцией
        /// </summary>
        /// <returns></returns>
        public static cPoint GetPointAtDistance(cLine line, double distance)
        {

            var p0X = line.StartPoint.X;
            var p0Y = line.StartPoint.Y;

            var p1X = line.EndPoint.X;
            var p1Y = line.EndPoint.Y;

            double dx = p1X - p0X;
            double dy = p1Y - p0Y;
            // The point lies `distance` along the unit direction from the start point, with no
            // clamping. A negative distance goes before the start, a distance past the end goes
            // beyond it, and a zero-length line gives 0/0 = NaN coordinates.
            var length = Math.Sqrt((dx * dx) + (dy * dy));
            var pX = p0X + (dx / length * distance);
            var pY = p0Y + (dy / length * distance);

            return new cPoint(pX, pY, 0);
        }

        public static cPoint GetPointAtDistance(cPolyline polyline, double distance, ref int segNo, ref double segDistance)
        {
            // segNo and segDistance act as a cursor: segDistance is the path length before segment
            // segNo, and both stay advanced for the caller. Successive calls with growing
            // distances resume where the last one stopped, while a smaller distance would give a
            // negative offset and a point before that segment.
            for (int i = segNo; i < polyline.Segments.Length; i++)
            {
                var seg = (cLine)polyline.Segments[i];
                var pathLengthLine = GetLineLength(seg);

                // Example with segments 3 and 4 and distance 5: segment 0 reaches 3 < 5, so the
                // cursor moves to segNo 1 and segDistance 3; then 3 + 4 ≥ 5 returns the point 2
                // along segment 1.
                if (segDistance + pathLengthLine >= distance)
                {
                    var d = (distance - segDistance);
                    return GetPointAtDistance(seg, d);
                }
                segDistance = segDistance + pathLengthLine;
                segNo = segNo + 1;
            }

            // A distance beyond the total length returns null, with the cursor left past the last
            // segment.
            return null;
        }

        /// <summary>
        /// Получение крайней точки по углу и дистанции
        /// </summary>
        /// <param name="point"></param>
        /// <param name="angle"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static cPoint GetPolarPoint(cPoint point, double angle, double distance)
        {
            // Offsets the point by distance in the direction of angle; a negative distance goes
            // the opposite way.
            double x = point.X + distance * Math.Cos(angle);
            double y = point.Y + distance * Math.Sin(angle);
            return new cPoint(x, y, 0);
        }

        /// <summary>
        /// Аппроксимация дуги до ломанной линии
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        public static List<cLine> ApproximateArcToLines(cArc arc, double distance, double scaleFactor, cPoint moveVector, ref cPoint min, ref cPoint max)
        {
            // The number of chords is the arc length divided by distance, which need not be whole,
            // and the angle step spreads the sweep over that count. Example: radius 2 over π/2
            // gives length π, which at distance 1 is 3.14 chords of about 0.5 rad each. Equal
            // start and end angles give a NaN step, no loop passes and an empty list.
            var lineList = new List<cLine>();
            var radius = arc.Radius;
            var pointCenter = arc.CenterPoint;
            var startAngle = arc.StartAngle;
            var endAngle = arc.EndAngle;
            var arcLength = radius * Math.Abs(endAngle - startAngle);
            var linesCount = arcLength / distance;
            var arcStep = (endAngle - startAngle) / linesCount;

            // calculate vertices
            double x = 0, y = 0;
            var listPointTemp = new List<cPoint>();

            // An end angle below the start is moved up one full turn, and the step's sign is
            // flipped to positive, so that the loop still counts upward.
            if (endAngle < startAngle)
            {
                endAngle += 2 * Math.PI;
                arcStep *= -1;
            }
            for (var angle = startAngle; angle < endAngle; angle += arcStep)
            {
                x = pointCenter.X + radius * Math.Cos(angle);
                y = pointCenter.Y + radius * Math.Sin(angle);
                listPointTemp.Add(new cPoint(x - moveVector.X, y - moveVector.Y, 0));
            }

            // to avoid rounding errors touch end point first
            x = pointCenter.X + radius * Math.Cos(endAngle);
            y = pointCenter.Y + radius * Math.Sin(endAngle);
            listPointTemp.Add(new cPoint(x - moveVector.X, y - moveVector.Y, 0));

            // For a clockwise arc the points are reversed, so the chords run from the end angle
            // back to the start.
            if (arc.ClockWise)
            {
                listPointTemp.Reverse();
            }

            var startPoint = listPointTemp[0];
            listPointTemp.RemoveAt(0);
            foreach (var sp in listPointTemp)
            {
                // Arc points are translated by moveVector before scaling, while
                // ApproximatePolyline scales line points before translating them. With a scale of
                // 1 the two orders agree.
                startPoint = new cPoint(startPoint.X * scaleFactor, startPoint.Y * scaleFactor, 0);
                var endPoint = new cPoint(sp.X * scaleFactor, sp.Y * scaleFactor, 0);

                if (min == null)
                {
                    min = cPoint.GetCoordinates(startPoint);
                }
                if (max == null)
                {
                    max = cPoint.GetCoordinates(startPoint);
                }
                // min and max grow with both ends of every chord in the scaled coordinates, and
                // stay shared with the caller through ref so that lines and arcs add to one
                // bounding box.
                min = new cPoint(Math.Min(min.X, startPoint.X), Math.Min(min.Y, startPoint.Y), 0);
                min = new cPoint(Math.Min(min.X, endPoint.X), Math.Min(min.Y, endPoint.Y), 0);
                max = new cPoint(Math.Max(max.X, startPoint.X), Math.Max(max.Y, startPoint.Y), 0);
                max = new cPoint(Math.Max(max.X, endPoint.X), Math.Max(max.Y, endPoint.Y), 0);

                lineList.Add(new cLine(startPoint, endPoint, "0", new cColor(1)));
                // sp is still unscaled; it is scaled at the top of the next pass when it becomes
                // that chord's start.
                startPoint = sp;
            }

            return lineList;
        }

        /// <summary>
        /// Апроксимация полилинии, в которой есть дуги, в линии
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="moveVector"></param>
        /// <returns></returns>
        public static cPolyline ApproximatePolyline(cPolyline polyline, cPoint moveVector)
        {
            // Changes the given polyline and its cLine segments in place and returns the same
            // object. Lines are scaled and shifted, arcs are replaced by chords, and segments of
            // any other type are dropped.
            double scaleFactor = ScaleFactor;
            var lines = new List<cObject>();

            cPoint min = null;
            cPoint max = null;
            foreach (var seg in polyline.Segments)
            {
                if (seg is cLine)
                {
                    var line = (cLine)seg;
                    // The shifted points are written back onto the original segment objects, so
                    // every other holder of these lines sees the moved coordinates.
                    line.StartPoint = new cPoint(line.StartPoint.X * scaleFactor - moveVector.X, line.StartPoint.Y * scaleFactor - moveVector.Y, 0);
                    line.EndPoint = new cPoint(line.EndPoint.X * scaleFactor - moveVector.X, line.EndPoint.Y * scaleFactor - moveVector.Y, 0);

                    if (min == null)
                    {
                        min = cPoint.GetCoordinates(line.StartPoint);
                    }
                    if (max == null)
                    {
                        max = cPoint.GetCoordinates(line.StartPoint);
                    }
                    min = new cPoint(Math.Min(min.X, line.StartPoint.X), Math.Min(min.Y, line.StartPoint.Y), 0);
                    min = new cPoint(Math.Min(min.X, line.EndPoint.X), Math.Min(min.Y, line.EndPoint.Y), 0);
                    max = new cPoint(Math.Max(max.X, line.StartPoint.X), Math.Max(max.Y, line.StartPoint.Y), 0);
                    max = new cPoint(Math.Max(max.X, line.EndPoint.X), Math.Max(max.Y, line.EndPoint.Y), 0);
                    lines.Add(line);
                }
                else if (seg is cArc)
                {
                    lines.AddRange(ApproximateArcToLines((cArc)seg, ApproximateDistance, scaleFactor, moveVector, ref min, ref max));
                }
            }

            cLine prevLine = null;
            // Each line's end is set to the next line's start, which closes small gaps between
            // chords and neighbouring lines so that the chain is continuous. The last line's end
            // is left as it was.
            foreach (cLine line in lines)
            {
                if (prevLine != null)
                {
                    prevLine.EndPoint = line.StartPoint;
                }
                prevLine = line;
            }

            polyline.Segments = lines.ToArray();
            // The box comes from the points gathered above. A polyline with no line or arc
            // segments leaves Min and Max null, and P10Lanes reads this box.
            polyline.BoundryBox = new cBoundryBox();
            polyline.BoundryBox.Min = min;
            polyline.BoundryBox.Max = max;

            return polyline;
        }
    }
}
