/*
 * Polyline record that may hold vertices, segment objects or both, plus a closed flag and an array
 * of ids. Each constructor sets the Polyline type and name. The constructors that take only
 * vertices or only segments leave the other array null, and Closed is false unless passed.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
    public class cPolyline :cObject
    {
        /// <summary>
        /// Each vertex carries its own bulge and widths. Whether this array or Segments is filled
        /// depends on which constructor was used.
        /// </summary>
        public cVertex[] Vertices;
        public cObject[] Segments;
        public bool Closed;
        /// <summary>
        /// Separate from the inherited single CadObjectId; none of these constructors fill it.
        /// </summary>
        public long[] CadObjectIdList;

        public cPolyline()
        {
            base.ObjectType = cObjectType.Polyline;
            base.ObjectName = cObjectName.Polyline;
        }

        public cPolyline(cVertex[] vertices, string layer, cColor color)
        {
            this.Vertices = vertices;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Polyline;
            base.ObjectName = cObjectName.Polyline;
                this.Closed = false;
        }

        public cPolyline(cObject[] segments, string layer, cColor color)
        {
            this.Segments = segments;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Polyline;
            base.ObjectName = cObjectName.Polyline;
            this.Closed = false;
        }

        public cPolyline(cVertex[] vertices, bool closed, string layer, cColor color)
        {
            this.Vertices = vertices;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Polyline;
            base.ObjectName = cObjectName.Polyline;
            this.Closed = closed;
        }
        
        public cPolyline(cVertex[] vertices, cObject[] segments, bool closed, string layer, cColor color)
        {
            this.Segments = segments;
            this.Vertices = vertices;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Polyline;
            base.ObjectName = cObjectName.Polyline;
            this.Closed = closed;
        }
    }
}
