/*
 * Base layer contract: type, name, caption, visibility, owning Map, visible scale range and an
 * IClass data table. Map.AddLayer picks its registration path from Type.
 */
using System;

namespace NorteZa.Carto
{
	//图层类型
	public enum LayerType
	{
		NotType = 0,
		FeatureLayer = 1,
		RasterLayer = 2
	}

	//图层接口
	public interface ILayer
	{
		//图层类型
		LayerType Type
		{
			get;
		}
		//图层名称
		string Name
		{
			get;
		}

		//图层说明
		string Caption
		{
			get;
			set;
		}
		//图层可视性
		bool Visible
		{
			get;
			set;
		}

		//所属的地图
		Map Map
		{
			get;
		}

		//图层显示的地图最大比例尺
		double MaxVisibleScale
		{
			set;
			get;
		}

		//图层显示的最小比例尺
		double MinVisibleScale
		{
			set;
			get;
		}
		IClass Class
		{
			get;
			set;
		}
	}
}
