/*
 * Pairs a field's type and name and exposes both read-only through IField. FieldsClass builds one
 * per GetField call from values read through VC. Nothing changes the pair after construction.
 */
using System;

namespace NorteZa.Carto
{
    /// <summary>
    /// 字段的内实现类
    /// </summary>
    public class FieldClass:IField
    {
        protected internal FieldType _Type;
        protected internal System.String _Name;

        /// <summary>
        /// 初始化为空字段
        /// </summary>
        public FieldClass()
        {
            // The default constructor gives an unknown type and an empty name.
            _Type = FieldType.NotType;
            _Name = "";
        }

        /// <summary>
        /// 初始化字段
        /// </summary>
        /// <param name="Type">字段类型</param>
        /// <param name="Name">字段名字</param>
        protected internal FieldClass(FieldType Type, string Name)
        {
            _Type = Type;
            _Name = Name;
        }

        FieldType IField.Type
        {
            get { return _Type; }
        }
        
        string IField.Name
        {
            get { return _Name; }
        }
    };
}
