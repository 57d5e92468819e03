/*
 * Describes an in-memory feature class by name, record limit, geometry type and field list, and
 * turns that description into the codes and buffers the engine expects. The constructor only
 * stores the inputs. GetCreateInfo must be called to fill the _VC fields, and it runs the
 * per-field helpers in field order, so the type string, name list, length array and decimal array
 * all line up by index.
 */
namespace NorteZa.Carto
{
    using System.Collections.Generic;
    using System.Text;

    using NorteZa.Geometry;

    public class MemoryFeatureClassClass : FeatureClassClass
    {
        #region "字段定义"
        protected internal List<MemoryFeatureClassField> CreateFields;
        protected internal int CreateMaxRecs;
        protected internal int _VCGeoType;
        protected internal StringBuilder _VCFieldsType;
        protected internal StringBuilder _VCFieldName;
        protected internal int[] _VCFieldLength;
        protected internal int[] _VCFieldDecimals;
        #endregion

        #region "构造函数"
        /// <summary>
        /// Fields is kept as the same list reference, so changes made to it before GetCreateInfo
        /// runs are picked up; nothing is sent to the engine here.
        /// </summary>
        public MemoryFeatureClassClass(string Name, int MaxRecs, GeometryType GeoType,List<MemoryFeatureClassField> Fields)
        {
            _DataSource = "";
            _Type = ClassType.MemoryFeatureClass;

            _GeometryType = GeoType;
            _Name = Name;
            _FileType = "memory";
            CreateFields = Fields;
            CreateMaxRecs = MaxRecs;
        }
        #endregion

        #region "Advanced Method"
        protected internal void GetCreateInfo()
        {
            _VCGeoType = GetVCGeoType();
            // The type string gets one letter per field and the names are comma-joined, e.g.
            // fields Id (Int) and Name (String) give "NC" and "Id,Name"; the 255 is only the
            // starting capacity, and a null field list throws.
            _VCFieldsType = new StringBuilder(255);
            _VCFieldName = new StringBuilder(255);
            _VCFieldLength = new int[CreateFields.Count];
            _VCFieldDecimals = new int[CreateFields.Count];
            for (int i = 0; i < CreateFields.Count; i++)
            {
                _VCFieldsType.Append(GetVCFieldsType(CreateFields[i]));
                if (i == 0)
                {
                    _VCFieldName.Append(GetVCFieldName(CreateFields[i]));
                }
                else
                    _VCFieldName.Append("," + GetVCFieldName(CreateFields[i]));
                // Continuing the example, Id gets length 4 and decimals 0 at position 0, and Name
                // gets its declared length and 0 decimals at position 1.
                _VCFieldLength[i] = GetVCFieldLength(CreateFields[i]);
                _VCFieldDecimals[i] = GetVCFieldDecimals(CreateFields[i]);
            }
        }

        /// <summary>
        /// Maps the geometry type to the integer code passed to the engine; a type with no case
        /// here returns -1.
        /// </summary>
        protected internal int GetVCGeoType()
        {
            int vcGeoType = -1;
            switch (_GeometryType)
            {
                case (GeometryType.GeoLine): vcGeoType = 8;
                    break;
                case (GeometryType.GeoPoint): vcGeoType = 1;
                    break;
                case (GeometryType.GeoPolygon): vcGeoType = 5; 
                    break;
                case (GeometryType.GeoMultiLine): vcGeoType = 3; 
                    break;
            }
            return vcGeoType;
        }

        /// <summary>
        /// Each field type maps to a one-letter code, and a type with no case here contributes an
        /// empty string.
        /// </summary>
        protected internal string GetVCFieldsType(MemoryFeatureClassField fd)
        {
            string typestr = "";
            switch (fd.FieldType)
            {
                case (MemoryFeatureClassFieldType.Double):
                    typestr = "D";
                    break;
                case (MemoryFeatureClassFieldType.Float):
                    typestr = "F";
                    break;
                case (MemoryFeatureClassFieldType.Int):
                    typestr = "N";
                    break;
                case (MemoryFeatureClassFieldType.String):
                    typestr = "C";
                    break;
            }
            return typestr;
        }

        protected internal string GetVCFieldName(MemoryFeatureClassField fd)
        {
            return fd.FieldName;
        }

        /// <summary>
        /// Int fields always get length 4 whatever FieldLength says; all other types use their
        /// declared length.
        /// </summary>
        protected internal int GetVCFieldLength(MemoryFeatureClassField fd)
        {
            int FieldLength;
            if (fd.FieldType == MemoryFeatureClassFieldType.Int)
                FieldLength = 4;
            else
                FieldLength = fd.FieldLength;
            return FieldLength;
        }

        /// <summary>
        /// Double and Float keep their declared decimals, Int and String get 0, and any other type
        /// gives -1.
        /// </summary>
        protected internal int GetVCFieldDecimals(MemoryFeatureClassField fd)
        {
            int Fieldec=-1;
            switch (fd.FieldType)
            {
                case (MemoryFeatureClassFieldType.Double):
                    Fieldec = fd.FieldDecimals;
                    break;
                case (MemoryFeatureClassFieldType.Float):
                    Fieldec = fd.FieldDecimals;
                    break;
                case (MemoryFeatureClassFieldType.Int):
                    Fieldec = 0;
                    break;
                case (MemoryFeatureClassFieldType.String):
                    Fieldec = 0;
                    break;
            }
            return Fieldec;
        }
        #endregion
    }
}
