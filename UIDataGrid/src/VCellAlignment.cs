/*
 * Lists vertical placements for cell content; Center, being first, equals zero and is the default.
 */
namespace UIDataGrid
{
    public enum VCellAlignment
    {
        Center, 
        Top,
        Bottom
    }
}
