using System;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// 要素的接口描述
    /// </summary>
    public interface IFeature
    {
        /// <summary>
        /// 要素的数据集
        /// </summary>
        IFeatureClass Class { get; }
        /// <summary>
        /// 几何图形
        /// </summary>
        NorteZa.Geometry.IGeometry Shape { get; set; }

        /// <summary>
        /// 取指定字段的值
        /// </summary>
        /// <param name="Index">字段序号，从0计</param>
        /// <returns>数据</returns>
        object GetValue(int Index);
        /// <summary>
        /// 设置指定字段的值
        /// </summary>
        /// <param name="Index">字段序号，从0计</param>
        /// <param name="Value">数据</param>
        void SetValue(int Index, object Value);

        /// <summary>
        /// 保存这个要素，强制标注要素写进内存
        /// </summary>
        void Save();
    }
}
