/*
 * Adds feature behaviour to the class base. Geometry type and fields are read back, and new
 * features and search cursors are built around this instance. Deletion first activates this
 * class's map and layer in the engine.
 */
namespace NorteZa.Carto
{
    using NorteZa.Geometry;

    public abstract class FeatureClassClass : ClassClass, IFeatureClass
    {
        #region "字段定义"
        protected internal GeometryType _GeometryType;
        protected internal IFields _Fields;
        #endregion

        #region 接口部分

        #region IFeatureClass 成员

        GeometryType IFeatureClass.GeometryType
        {
            get { return _GeometryType; }
        }

        IFields IFeatureClass.Fields
        {
            get
            {
                // A new FieldsClass wrapping this class is built on every read and stored over the
                // previous one.
                _Fields = new FieldsClass(this);
                return _Fields;
            }
        }

        IFeature IFeatureClass.CreateFeature()
        {
            IFeature Feature = new FeatureClass(this);
            return Feature;
        }

        IFeatureCursor IFeatureClass.Search(IQueryFilter Filter)
        {
            return new FeatureCursorClass(this, Filter);
        }

        void IFeatureClass.DeleteFeature(IFeature obj)
        {
            // DeleteRecord takes only a record index, so the map and layer it applies to are set
            // by activating them first; obj must be a FeatureClass or the cast throws.
            VCToNetUpgrade.ActivateMap(map);
            VCToNetUpgrade.ActivateLayer(layer);
            FeatureClass fc = (FeatureClass)obj;
            VC.DeleteRecord(fc.DataIndex);
            obj = null;
        }

        #endregion

        #endregion
    }
}
