/*
 * Arc record of centre, radius, start and end angles and direction. Both constructors mark it with
 * the Arc type and name.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
	public class cArc :cObject
	{
        public cPoint CenterPoint;
        public double Radius;
        public double StartAngle;
        public double EndAngle;
        public bool ClockWise;

        public cArc()
        {
            base.ObjectType = cObjectType.Arc;
            base.ObjectName = cObjectName.Arc;  
        }

        /// <summary>
        /// Angles are stored as passed; nothing here fixes their unit or normalises their range.
        /// </summary>
        public cArc(cPoint centerPoint, double radius, double startAngle, double endAngle, bool clockWise, string layer, cColor color)
        {
            this.CenterPoint = centerPoint;
            this.Radius = radius;
            this.StartAngle = startAngle;
            this.EndAngle = endAngle;
            base.Color = color;
            base.Layer = layer;
            this.ClockWise = clockWise;
            base.ObjectType = cObjectType.Arc;
            base.ObjectName = cObjectName.Arc;
        }
    }  
}
