// Stand-in for the ClipperLib polygon-clipping library (its version 6 API), which no registry
// serves here. It holds only what src/ClipperLib/PolyTree.cs and Operations.cs use, and hands the
// clipping itself on to the Clipper2 package.
using System;
using System.Collections.Generic;
using Clipper2Lib;

namespace ClipperLib
{
  public struct IntPoint
  {
    public Int64 X;
    public Int64 Y;

    public IntPoint(double x, double y)
    {
      X = (Int64)Math.Round(x);
      Y = (Int64)Math.Round(y);
    }
  }

  internal class TEdge
  {
  }

  public class PolyNode
  {
    internal List<PolyNode> m_Childs = new List<PolyNode>();
  }

  public enum ClipType { ctIntersection };
  public enum PolyType { ptSubject, ptClip };
  public enum PolyFillType { pftEvenOdd };

  public class Clipper
  {
    private const int ioReverseSolution = 1;
    private const int ioPreserveCollinear = 4;

    private static readonly Dictionary<ClipType, Clipper2Lib.ClipType> ClipTypes =
      new Dictionary<ClipType, Clipper2Lib.ClipType> { { ClipType.ctIntersection, Clipper2Lib.ClipType.Intersection } };
    private static readonly Dictionary<PolyFillType, FillRule> FillRules =
      new Dictionary<PolyFillType, FillRule> { { PolyFillType.pftEvenOdd, FillRule.EvenOdd } };

    private readonly Clipper64 clipper = new Clipper64();

    public Clipper(int initOptions)
    {
      clipper.ReverseSolution = (initOptions & ioReverseSolution) != 0;
      clipper.PreserveCollinear = (initOptions & ioPreserveCollinear) != 0;
    }

    /// <summary>
    /// A closed path needs three points and an open one two; a shorter path is not added.
    /// </summary>
    public bool AddPath(List<IntPoint> pg, PolyType polyType, bool closed)
    {
      if (pg.Count < (closed ? 3 : 2)) return false;
      var path = new Path64(pg.Count);
      foreach (var p in pg)
        path.Add(new Point64(p.X, p.Y));
      if (polyType == PolyType.ptClip)
        clipper.AddClip(path);
      else if (closed)
        clipper.AddSubject(path);
      else
        clipper.AddOpenSubject(path);
      return true;
    }

    /// <summary>
    /// Replaces the solution's contents with the closed paths of the result.
    /// </summary>
    public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType fillType)
    {
      var result = new Paths64();
      bool succeeded = clipper.Execute(ClipTypes[clipType], FillRules[fillType], result);
      solution.Clear();
      foreach (var path in result)
        solution.Add(path.ConvertAll(p => new IntPoint(p.X, p.Y)));
      return succeeded;
    }
  }
}
