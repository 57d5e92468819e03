using System;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// 创建内存要素类的字段类型
    /// </summary>
    public enum MemoryFeatureClassFieldType
    {
        /// <summary>
        /// 整数
        /// </summary>
        Int = 0,

        /// <summary>
        /// 字符
        /// </summary>
        String = 1,

        /// <summary>
        /// 浮点
        /// </summary>
        Float = 2,

        /// <summary>
        /// 双精度
        /// </summary>
        Double = 3
    };

    /// <summary>
    /// 创建内存要素类的字段数据类型
    /// </summary>
    public struct MemoryFeatureClassField
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName;

        /// <summary>
        /// 字段类型
        /// </summary>
        public MemoryFeatureClassFieldType FieldType;

        /// <summary>
        /// 字段长度
        /// </summary>
        public int FieldLength;

        /// <summary>
        /// 字段精度（保留小数位数）
        /// </summary>
        public int FieldDecimals;
    };
}
