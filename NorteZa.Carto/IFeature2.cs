using NorteZa.CoordinateSystem;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    public interface IFeature2 : IFeature
    {
        /// <summary>
        /// 对要素做相关的点操作
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <returns></returns>
        bool AddPoint(double x, double y);

        /// <summary>
        /// Same point operation with a height value.
        /// </summary>
        bool AddPoint(double x, double y, double z);
    }
}
