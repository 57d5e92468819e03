using System;

namespace NorteZa.Carto
{
    /// <summary>
    /// 矢量分层类型的枚举描述
    /// </summary>
    public enum ClassType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        NotType = 0,

        /// <summary>
        /// 要素类
        /// </summary>
        FeatureClass = 1,

        /// <summary>
        /// 内存要素类
        /// </summary>
        MemoryFeatureClass = 2
    };

    /// <summary>
    /// 矢量分层的接口描述，数据源类的顶层接口
    /// 继承关系：IClass--IFeatureClass--IFeatureLayerClass
    /// </summary>
    public interface IClass
    {
        /// <summary>
        /// 类型
        /// </summary>
        ClassType Type { get; }

        /// <summary>
        /// 数据集名称，默认为文件名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 数据集来源，全路径名称
        /// </summary>
        string DataSource { get; }

        /// <summary>
        /// 数据集文件类型，如“.dxf”、“.shp”等，不含“.”
        /// </summary>
        string FileType { get; }
    };
}
