namespace ObteRo.Geometry.Objects
{
    /// <summary>
    /// Object kinds, stored in cObject.ObjectType beside their string forms in cObjectName.
    /// </summary>
    public enum cObjectType
    {
        Point,
        Line,
        Polyline,
        Circle,
        Arc,
        Hatch,
        Block,
        Text,
        Attribute,
        Region,
        Swept3d,
        BlockDefinition
    }
}
