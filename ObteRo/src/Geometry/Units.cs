namespace ObteRo.Geometry
{
    /// <summary>
    /// Drawing units, used by Scale.Unit.
    /// </summary>
    public enum Units
    {
        mm,
        cm,
        dm,
        m,
        hm,
        km
    }
}
