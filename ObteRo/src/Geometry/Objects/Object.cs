/*
 * Common base for drawable objects, holding id, canvas handle, layer, colour, type, type name,
 * line weight and bounds. Also here are a bounding box with merge and rectangle helpers, and the
 * string constants that subclasses store as ObjectName.
 */
using ObteRo.Colors;
namespace ObteRo.Geometry.Objects
{
    public class cObject
    {
        public long CadObjectId;   
		public object CanvasObject;

        public string Layer;
		public cColor Color;
        public cObjectType ObjectType;
        public string ObjectName;
        public double Lineweight;
        public cBoundryBox BoundryBox;

		public cObject()
        {
        }

        /// <summary>
        /// Derives ObjectName from the type only for Line, Polyline and Hatch. Any other type
        /// leaves ObjectName null, which is why the subclass constructors set it themselves.
        /// </summary>
        public cObject(string layer, cColor color, cObjectType objectType)
        {
            this.Layer = layer;
            this.Color = color;
            this.ObjectType = objectType;
            switch (objectType)
            {
                case cObjectType.Line:
                    this.ObjectName = cObjectName.Line;
                break;
                case cObjectType.Polyline:
                    this.ObjectName = cObjectName.Polyline;
                break;
                case cObjectType.Hatch:
                    this.ObjectName = cObjectName.Hatch;
                break;
            }
        }
	}

    public class cBoundryBox
    {
        public cPoint Min;
        public cPoint Max;

        /// <summary>
        /// Both corners start at the origin, so an unfilled box is a zero-size box at 0,0.
        /// </summary>
        public cBoundryBox()
        {
            this.Min = new cPoint(0, 0, 0);
            this.Max = new cPoint(0, 0, 0);
        }

        /// <summary>
        /// Merges into bbox0 in place and returns it, so the first argument is changed. Only X and
        /// Y widen; Z stays as bbox0 had it. For example, Min 0,0 / Max 2,2 merged with Min −1,1 /
        /// Max 3,1 gives Min −1,0 / Max 3,2. If one box is null the other is returned unchanged,
        /// and null comes back when both are null.
        /// </summary>
        public static cBoundryBox GetMax(cBoundryBox bbox0, cBoundryBox bbox1)
        {
            if (bbox0 != null && bbox1 != null)
            {
                bbox0.Min.X = System.Math.Min(bbox0.Min.X, bbox1.Min.X);
                bbox0.Min.Y = System.Math.Min(bbox0.Min.Y, bbox1.Min.Y);
                bbox0.Max.X = System.Math.Max(bbox0.Max.X, bbox1.Max.X);
                bbox0.Max.Y = System.Math.Max(bbox0.Max.Y, bbox1.Max.Y);
                return bbox0;
            }
            else if (bbox0 != null)
            {
                return bbox0;
            }
            else
                return bbox1;
        }

        /// <summary>
        /// Stores the corners as given without ordering them, so X0 greater than X1 leaves Min.X
        /// above Max.X.
        /// </summary>
        public static cBoundryBox GetFromRect(double X0, double Y0, double X1, double Y1)
        {
            cBoundryBox bbox = new cBoundryBox();
            bbox.Min.X = X0;
            bbox.Min.Y = Y0;
            bbox.Max.X = X1;
            bbox.Max.Y = Y1;
            return bbox;
        }
    }

    public class cObjectName
    {
        public const string Point = "Point";
        public const string Line = "Line";
        public const string Polyline = "Polyline";
        public const string Circle = "Circle";
        public const string Arc = "Arc";
        public const string Hatch = "Hatch";
        public const string Block = "Block";
        public const string Text = "Text";
        public const string Attribute = "Attribute";
        public const string Region = "Region";
        public const string Swept3d = "Swept3d";
        public const string Revolve3d = "Revolve3d";
        public const string BlockDefinition = "BlockDefinition";
    }
}
