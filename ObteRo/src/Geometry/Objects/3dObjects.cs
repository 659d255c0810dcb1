/*
 * Base type for 3D results and a swept solid that pairs a region profile with a line path. Each
 * cSwept constructor stamps the Swept3d type and name and sets EraseSubObjects, which is false
 * unless the caller passes a value.
 */
using ObteRo.Colors;

namespace ObteRo.Geometry.Objects
{
    /// <summary>
    /// Результирующий класс 3d-объекта
    /// </summary>
    public class cObject3d : cObject
    {
        public int Matrix;
    }

    public class cSwept : cObject3d
    {
        public cRegion Sketch;
        public cLine Path;

        public bool EraseSubObjects;

        public cSwept()
        {
            EraseSubObjects = false;
            base.ObjectType = cObjectType.Swept3d;
            base.ObjectName = cObjectName.Swept3d;
        }

        /// <summary>
        /// Layer and Color stay unset in this form; only the five-argument constructor fills them.
        /// </summary>
        public cSwept(
            cRegion sketch,
            cLine path)
        {
            this.Sketch = sketch;
            this.Path = path;
            EraseSubObjects = false;
            base.ObjectType = cObjectType.Swept3d;
            base.ObjectName = cObjectName.Swept3d;
        }

        public cSwept(
            cRegion sketch,
            cLine path,
            string layer,
            cColor color,
            bool erase)
        {
            this.Sketch = sketch;
            this.Path = path;
            base.Color = color;
            base.Layer = layer;
            this.EraseSubObjects = erase;
            base.ObjectType = cObjectType.Swept3d;
            base.ObjectName = cObjectName.Swept3d;
        }
    }
}
