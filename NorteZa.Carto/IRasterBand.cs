/*
 * One raster band: its name, caption, path on disk and the map scale range for display.
 */
namespace NorteZa.Carto
{
	public interface IRasterBand
	{
		//波段的名称
		string Name
		{
			get;
			set;
		}

		//文件/波段的说明
		string Caption
		{
			set;
			get;
		}

		//波段所在磁盘上的路径
		string Path
		{
			get;
			set;
		}

		//波段显示的地图最大比例尺
		double MaxScale
		{
			get;
			set;
		}

		//波段显示的地图最小比例尺
		double MinScale
		{
			get;
			set;
		}
	}
}
