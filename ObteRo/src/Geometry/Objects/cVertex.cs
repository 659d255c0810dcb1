/*
 * One polyline vertex: an index, a position in X and Y, a bulge, and start and end widths, all
 * stored as given with no checks.
 */
namespace ObteRo.Geometry.Objects
{
    public class cVertex
    {
        public int Index;
        public double X;
        public double Y;
        public double Bulge;
        public double StartWidth;
        public double EndWidth;

        public cVertex()
		{}

        public cVertex(int index, double x, double y, double bulge, double startWidth, double endWidth)
        {
            this.Index = index;
            this.X = x;
            this.Y = y;
            this.Bulge = bulge;
            this.StartWidth = startWidth;
            this.EndWidth = endWidth;
        }
	}
}
