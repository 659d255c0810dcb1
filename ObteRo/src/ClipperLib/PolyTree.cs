/*
 * Small data holders for the polygon clipper: a tree root that keeps a flat list of all its nodes
 * beside its child list, plus records for edge intersections, local minima, scanbeams and maxima.
 * LocalMinima and Scanbeam chain through Next, while Maxima links both ways through Next and Prev.
 */
using System;
using System.Collections.Generic;

namespace ClipperLib
{
  public class PolyTree : PolyNode 
  {      
      internal List<PolyNode> m_AllPolys = new List<PolyNode>();

      public void Clear()
      {
          // Each slot is set to null before the list is emptied, and the direct children are
          // cleared too, so both lists end up empty.
          for (int i = 0; i < m_AllPolys.Count; i++)
              m_AllPolys[i] = null;
          m_AllPolys.Clear();
          m_Childs.Clear();
      }

      public PolyNode GetFirst()
      {
        if (m_Childs.Count > 0)
          return m_Childs[0]; 
        else  
          return null;
      }

      public int Total
      {
          get
          {
              int result = m_AllPolys.Count;
              //with negative offsets, ignore the hidden outer polygon ...
              if (result > 0 && m_Childs[0] != m_AllPolys[0]) result--; 
              return result;
          }
      }
  }


  public class IntersectNode
  {
    internal TEdge Edge1;
    internal TEdge Edge2;
    internal IntPoint Pt;
  } 

  public class MyIntersectNodeSort : IComparer<IntersectNode>
  {
    public int Compare(IntersectNode node1, IntersectNode node2)
    {
      // Larger Y sorts first. For example, node1.Y = 5 and node2.Y = 10 give i = 5, so the method
      // returns 1 and node1 goes after node2.
      Int64 i = (node2.Pt.Y - node1.Pt.Y);
      if (i > 0) return 1;
      else if (i < 0) return -1;
      else return 0; 
    }
  }

  internal class LocalMinima
  {
      internal Int64 Y;
      internal TEdge LeftBound;
      internal TEdge RightBound;
      internal LocalMinima Next;
  }

  internal class Scanbeam
  {
    internal Int64 Y;
    internal Scanbeam Next;
  };

  internal class Maxima
  {
      internal Int64 X;
      internal Maxima Next;
      internal Maxima Prev;
  };
} //end ClipperLib namespace
