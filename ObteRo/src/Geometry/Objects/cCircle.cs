/*
 * Circle record of centre and radius; both constructors set the Circle type and name, and only the
 * second fills in layer and colour.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
	public class cCircle :cObject
	{
		public cPoint CenterPoint;
		public double Radius;

		public cCircle()
        {
            base.ObjectType = cObjectType.Circle;
            base.ObjectName = cObjectName.Circle;  
        }

		public cCircle(cPoint centerPoint, double radius, string layer, cColor color)
		{
			this.CenterPoint = centerPoint;
			this.Radius = radius;
			base.Color = color;
			base.Layer = layer;
			base.ObjectType = cObjectType.Circle;
            base.ObjectName = cObjectName.Circle;
		}
	}  
}
