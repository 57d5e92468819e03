/*
 * Answers field questions for one dataset by activating its map and layer and then asking VC.
 * Nothing is cached, so every call reads the layer's current field count, names and types.
 */
using System;
using System.Text;

namespace NorteZa.Carto
{
    /// <summary>
    /// 内部实现的IFields类
    /// </summary>
    public class FieldsClass:IFields
    {
        protected internal ClassClass _Class;

        public FieldsClass()
        {
            // With a null class, any member call fails when it reads _Class.map.
            _Class = null;
        }

        protected internal FieldsClass(IFeatureClass Class)
        {
            _Class = (ClassClass)Class;
        }

        /// <summary>
        /// 根据索引获得字段
        /// </summary>
        /// <param name="Index">字段的索引</param>
        /// <returns>字段接口</returns>
        IField IFields.GetField(int Index)
        {
            // Activation must come first because VC's field calls take no layer argument.
            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);

            // Field names are read into a 255-character buffer.
            StringBuilder Name = new StringBuilder(255);
            VC.GetFieldName(Index, Name);
            int Type = 0;
            VC.GetFieldType(Index, ref Type);

            // VC's integer type code is cast straight to FieldType, so codes 0 to 8 map to the
            // named members.
            IField obj = new FieldClass((FieldType)Type, Name.ToString());
            return obj;
        }
        /// <summary>
        /// 获取字段的数量
        /// </summary>
        int IFields.FieldCount
        {
            get
            {
                VCToNetUpgrade.ActivateMap(_Class.map);
                VCToNetUpgrade.ActivateLayer(_Class.layer);

                int num = 0;
                // num starts at 0 and is returned as VC sets it.
                VC.GetFieldCount(ref num);
                return num;
            }
        }
        /// <summary>
        /// 根据给定的字符串查找相应的属性字段索引数
        /// </summary>
        /// <param name="Name">属性字段名称</param>
        /// <returns>属性字段索引编号</returns>
        int IFields.FindField(string Name)
        {
            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);

            StringBuilder str = new StringBuilder(Name);
            int num = 0;
            // The index is whatever VC writes into num, which starts at 0.
            VC.GetFiledIndex(str, ref num);
            return num;
        }
    }
}
