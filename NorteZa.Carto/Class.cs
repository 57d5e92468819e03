/*
 * Base types for data classes: ClassClass holds the class type, name, data source, file type and
 * the map and layer it belongs to, and FeatureClassClass adds a geometry type and fields. Every
 * member is an explicit interface implementation, so it is reachable only through IClass or
 * IFeatureClass. Fields, features and cursors are built on demand with a back-reference to this
 * class, and deletion goes to the native library after activating the owning map and layer.
 */
using System;
namespace NorteZa.Carto
{
    public abstract class ClassClass : IClass
    {
        protected internal ClassType _Type;
        protected internal string _Name = "";
        protected internal string _DataSource = "";
        protected internal string _FileType = "";
        /// <summary>
        /// Together with layer, this selects which native map and layer are activated before a
        /// native call on this class's data.
        /// </summary>
        protected internal Map map;
        protected internal ILayer layer;
        protected ClassClass()
        {

        }

        #region IClass 成员

        ClassType IClass.Type
        {
            get { return _Type; }
        }

        string IClass.Name
        {
            get { return _Name; }
        }

        string IClass.DataSource
        {
            get { return _DataSource; }
        }

        string IClass.FileType
        {
            get { return _FileType; }
        }
        #endregion
    }
    public abstract class FeatureClassClass : ClassClass, IFeatureClass
    {
        protected internal NorteZa.Geometry.GeometryType _GeometryType;
        protected internal IFields _Fields;
        protected FeatureClassClass()
        {
        }
        #region IFeatureClass 成员

        NorteZa.Geometry.GeometryType IFeatureClass.GeometryType
        {
            get { return _GeometryType; }
        }

        IFields IFeatureClass.Fields
        {
            get
            {
                // A new FieldsClass is built on every access; it stores no field data and reads
                // from the native library each time.
                _Fields = new FieldsClass(this);
                return _Fields;
            }
        }

        IFeature IFeatureClass.CreateFeature()
        {
            return new FeatureClass(this);
        }

        IFeatureCursor IFeatureClass.Search(IQueryFilter Filter)
        {
            return new FeatureCursorClass(this, Filter);
        }

        void IFeatureClass.DeleteFeature(IFeature obj)
        {
            VCToNetUpgrade.ActivateMap(this.map);
            VCToNetUpgrade.ActivateLayer(this.layer);
            // The cast throws InvalidCastException for any IFeature that is not a FeatureClass,
            // and DataIndex is the native record index handed to DeleteRecord.
            FeatureClass feaClass = (FeatureClass)obj;
            VC.DeleteRecord(feaClass.DataIndex);
            obj = null;
        }
        #endregion
    }
}
