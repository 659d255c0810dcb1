/*
 * Hatch record of boundary loops, a pattern name and a pattern scale, typed Hatch. The loop array
 * is kept by reference, and the parameterless form leaves Loops null.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
	public class cHatch :cObject
    {
        public cLoop[] Loops;
		public string PatternName;
		public double PatternScale;

		public cHatch()
		{
            base.ObjectType = cObjectType.Hatch;
            base.ObjectName = cObjectName.Hatch;
		}

		public cHatch(cLoop[] loops, string patternName, double patternScale, string layer, cColor color)
		{
			this.Loops = loops;
            base.Color = color;
            base.Layer = layer;
			this.PatternName = patternName;
			this.PatternScale = patternScale;
            base.ObjectType = cObjectType.Hatch;
            base.ObjectName = cObjectName.Hatch;
        }
    }
}
