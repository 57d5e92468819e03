/*
 * Stores one attribute field's type and name, readable only through an IField reference; the
 * public constructor gives FieldType.NotType and an empty name, and the internal one sets both.
 */
namespace NorteZa.Carto
{
    /// <summary>
    /// 二维要素图层的属性结构
    /// </summary>
    public class FieldClass : IField
    {
        protected internal FieldType _Type;
        protected internal string _Name;

        #region constructors
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public FieldClass()
        {
            _Type = FieldType.NotType;
            _Name = "";
        }

        /// <summary>
        /// 不公开的构造函数
        /// </summary>
        protected internal FieldClass(FieldType Type, string Name)
        {
            _Type = Type;
            _Name = Name;
        }
        #endregion

        #region IField 成员

        /// <summary>
        /// These are explicit members, so code holding a FieldClass must cast it to IField to read
        /// Type or Name.
        /// </summary>
        FieldType IField.Type
        {
            get { return _Type; }
        }

        string IField.Name
        {
            get { return _Name; }
        }
        #endregion
    }
}
