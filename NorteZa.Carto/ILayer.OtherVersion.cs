using System;

namespace NorteZa.Carto
{
    /// <summary>
    /// 地图图层类型的枚举描述
    /// </summary>
    public enum LayerType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        NotType = 0,

        /// <summary>
        /// 要素图层
        /// </summary>
        FeatureLayer = 1,

        /// <summary>
        /// 影像图层
        /// </summary>
        RasterLayer = 2
    };

    /// <summary>
    /// 地图图层的接口描述
    /// 继承关系：ILayer--IFeatureLayer
    ///                --IRasterLayer
    /// </summary>
    public interface ILayer
    {
        /// <summary>
        /// 类型
        /// </summary>
        LayerType Type { get;}

        /// <summary>
        /// 名称
        /// </summary>
        string Name { get;} 

		/// <summary>
		/// Display name shown for the layer, which can be changed; Name is read-only.
		/// </summary>
		string Caption
		{
			// Returns the current display name.
			get;
			// Changes only the shown caption, not the layer Name.
			set;

		}

        /// <summary>
        /// 可视标记
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// 地图对象的接口
        /// </summary>
        Map Map { get; }

        /// <summary>
        /// 最大可见比例尺，如果这个比例尺小于实际比例 只，则不显示这个图层
        /// </summary>
        double MaxVisibleScale { get; set; }

        /// <summary>
        /// 最小可见比例尺，如果这个比例尺大于实际比例 只，则不显示这个图层
        /// </summary>
        double MinVisibleScale { get; set; }

        /// <summary>
        /// 数据集对象的接口
        /// </summary>
        IClass Class { get; set; }
    };
}
