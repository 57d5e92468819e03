using NorteZa.Base;

namespace NorteZa.Carto
{
    /// <summary>
    /// Layer made of raster bands, added one at a time.
    /// </summary>
    public interface IRasterLayer:ILayer
    {
        void AddRasterBand(IRasterBand band);
    }

    /// <summary>
    /// One image band with its naming, folder and visible scale range.
    /// </summary>
    public interface IRasterBand
    {
        /// <summary>
        /// 名称
        /// </summary>
        string Name { get;set;}
        /// <summary>
        /// 标题
        /// </summary>
        string Caption { get; set; }
        /// <summary>
        /// 路径
        /// </summary>
        string Path{ get; set; }
        /// <summary>
        /// 最小显示比例尺
        /// </summary>
        double MinScale{ get; set; }
        /// <summary>
        /// 最大显示比例尺
        /// </summary>
        double MaxScale { get; set; }
    }
}
