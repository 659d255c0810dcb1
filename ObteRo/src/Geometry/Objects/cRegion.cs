/*
 * Region built from a list of member objects, with an erase flag that is stored for callers.
 */
using ObteRo.Colors;
using System.Collections.Generic;

namespace ObteRo.Geometry.Objects
{
    public class cRegion: cObject
    {
        public List<cObject> ObjectList;
        public bool EraseSubObjects;

        /// <summary>
        /// This form leaves ObjectType and ObjectName at their defaults; only the four-argument
        /// constructor sets them to Region.
        /// </summary>
        public cRegion()
        {
            this.ObjectList = new List<cObject>();
            this.EraseSubObjects = false;
        }

        public cRegion(
            List<cObject> objectList,
            string layer,
            cColor color,
            bool erase)
        {
            // The list is kept by reference, so later changes to it show in the region.
            this.ObjectList = objectList;
            base.Color = color;
            base.Layer = layer;
            base.ObjectType = cObjectType.Region;
            base.ObjectName = cObjectName.Region;
            this.EraseSubObjects = erase;
        }     
    } 
}
