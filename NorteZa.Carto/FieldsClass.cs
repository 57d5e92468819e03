/*
 * Reads a feature class's field schema from the native library. Each member activates the class's
 * map and then its layer first, because the native field calls take no map or layer argument.
 */
using System;
using System.Text;
namespace NorteZa.Carto
{
    public class FieldsClass : IFields
    {
        protected internal ClassClass _Class;
        public FieldsClass()
        {
            _Class = null;
        }
        /// <summary>
        /// Throws InvalidCastException unless Class derives from ClassClass. The public constructor
        /// leaves _Class null, so _Class must be set before any member is used.
        /// </summary>
        protected internal FieldsClass(IFeatureClass Class)
        {
            _Class = (ClassClass)Class;
        }
        #region IFields 成员

        IField IFields.GetField(int Index)
        {

            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);
            // The native call writes the name into this preallocated buffer, and 255 characters is
            // its capacity.
            StringBuilder FldName = new StringBuilder(255);
            VC.GetFieldName(Index, FldName);
            int type = 0;
            VC.GetFieldType(Index, ref type);
            return new FieldClass((FieldType)type, FldName.ToString());
        }

        int IFields.FieldCount
        {
            get
            {
                VCToNetUpgrade.ActivateMap(_Class.map);
                VCToNetUpgrade.ActivateLayer(_Class.layer);
                int count = 0;
                VC.GetFieldCount(ref count);
                return count;
            }
        }

        int IFields.FindField(string Name)
        {
            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);
            StringBuilder name = new StringBuilder(Name);
            int field = 0;
            VC.GetFiledIndex(name, ref field);
            return field;
        }

        #endregion
    }
}
