using System;

namespace NorteZa.Carto
{
    /// <summary>
    /// 矢量分层类型的枚举描述
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        NotType = 0,

        /// <summary>
        /// 整数类型
        /// </summary>
        Int = 1,

        /// <summary>
        /// 长整型类型
        /// </summary>
        Long = 2,

        /// <summary>
        /// 双精度类型
        /// </summary>
        Double = 3,

        /// <summary>
        /// 字符类型
        /// </summary>
        String = 4,

        /// <summary>
        /// 日期类型
        /// </summary>
        Date = 5,

        /// <summary>
        /// OID类型
        /// </summary>
        OID = 6,

        /// <summary>
        /// 二进制大字段类型
        /// </summary>
        Blob = 7,

        /// <summary>
        /// 几何字段类型
        /// </summary>
        Geometry = 8
    };

    /// <summary>
    /// 字段接口描述
    /// </summary>
    public interface IField
    {
        /// <summary>
        /// 字段类型
        /// </summary>
        FieldType Type { get; }
        /// <summary>
        /// 字段名称
        /// </summary>
        string Name { get; }
    };
}
