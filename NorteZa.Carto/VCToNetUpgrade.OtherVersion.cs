/*
 * Bridges the .NET map and layer objects to the native engine in VC by finding engine objects by
 * name and selecting them before work is done. A map is found by its MapName. A feature layer is
 * found by the class DataSource joined directly to the layer Name, which is the same string
 * AddFeatureLayer passes for file-based classes. MapRefresh, AddFeatureLayer and ActivateStyle
 * each select the map before any layer, because layer lookups are made within the selected map.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using NorteZa.Geometry;
using NorteZa.Carto.Render;

namespace NorteZa.Carto
{
	class VCToNetUpgrade
	{
		#region 地图操作
		public static void CreateMap(Map map)
		{
			int lReturn = -1;
			// The engine's map index is thrown away. Later calls find the map again by name
			// through GetMapIndex.
			VC.CreateMap(new StringBuilder(map.MapName), ref lReturn);//创建地图
		}
		#endregion 地图操作

		#region 控件操作
		public static Bitmap MapRefresh(Map map)
		{
			Bitmap Bitmap = null;
			int lMapIndex = -1;
			// Returns null when the map name is unknown or cannot be selected.
			if (VC.GetMapIndex(new StringBuilder(map.MapName), ref lMapIndex))
			{
				if (VC.SelectMap(lMapIndex))
				{
					VC.MapReDraw();//重绘地图
					int lReturn = 0;
					VC.GetMapImageSize(ref lReturn);//得到图片数组大小
					// If the engine reports a size of 0, the array is empty and myByte[0] throws
					// IndexOutOfRangeException.
					Byte[] myByte = new byte[lReturn];
					VC.GetMapImage(ref myByte[0]);//得到地图数组
					// The stream is left undisposed, which matters because a GDI+ Bitmap built
					// from a stream needs that stream for the bitmap's whole lifetime.
					MemoryStream themystream = new MemoryStream(myByte);//用内存块创建流
					Bitmap = new Bitmap(themystream);//得到图片
				}
			}
			return Bitmap;
		}
		#endregion 控件操作

		#region 图层操作
		public static bool AddFeatureLayer(IFeatureLayer lyr)
		{
			bool b = false;
			int lMapIndex = -1;
			if (VC.GetMapIndex(new StringBuilder(lyr.Map.MapName), ref lMapIndex))//查找名称对应的地图,如果存在
			{
				if (VC.SelectMap(lMapIndex))//选择地图
				{
					int lReturn = -1;
					bool v = false;
					// Any other ClassType leaves v false, so the method returns false.
					switch (lyr.Class.Type)
					{
						case ClassType.FeatureClass:
							v = VC.AddFeatureLayer(new StringBuilder(lyr.Class.DataSource + lyr.Name), new StringBuilder(lyr.Caption), ref lReturn);
							break;
						case ClassType.MemoryFeatureClass:
							MemoryFeatureClassClass m = (MemoryFeatureClassClass)lyr.Class;
							m.GetCreateInfo();
							v = VC.AddMemLayer(new StringBuilder(lyr.Name), new StringBuilder(lyr.Caption), m.CreateMaxRecs, m.GetVCGeoType(), m.CreateFields.Count, m._VCFieldsType, m._VCFieldLength, m._VCFieldDecimals, m._VCFieldName, ref lReturn);
							break;
					}
					if (v)
					{
						if (VC.SelecteFeatureLayer(lReturn))
						{
							int nType = -1;
							VC.GetFeatureLayerType(ref nType);
							// The cast requires lyr.Class, memory classes included, to be a
							// FeatureClassClass.
							FeatureClassClass fc = (FeatureClassClass)lyr.Class;
							// Three engine types map to each geometry type. A type not listed
							// leaves _GeometryType unchanged, and the method still returns true.
							switch (nType)
							{
								case (int)GeoCallType.LINEROLL:
								case (int)GeoCallType.LINESHP:
								case (int)GeoCallType.LINETAB:
									fc._GeometryType = GeometryType.LineGeometryType;
									break;
								case (int)GeoCallType.REGIONROLL:
								case (int)GeoCallType.REGIONSHP:
								case (int)GeoCallType.REGIONTAB:
									fc._GeometryType = GeometryType.PolygonGeometryType;
									break;
								case (int)GeoCallType.POINTROLL:
								case (int)GeoCallType.POINTSHP:
								case (int)GeoCallType.POINTTAB:
									fc._GeometryType = GeometryType.PointGeometryType;
									break;
								case (int)GeoCallType.TEXTROLL:
								case (int)GeoCallType.TEXTSHP:
								case (int)GeoCallType.TEXTTAB:
									fc._GeometryType = GeometryType.TextGeometryType;
									break;
							}
							b = true;
						}
					}
				}
			}
			return b;
		}
		public static void AddRasterLayer()
		{
		}
		#endregion 图层操作

		protected internal static bool ActivateMap(Map map)
		{
			// The start value is overwritten on every path, so the result is true only when the
			// map is both found and selected.
			bool b = true;
			int lMapIndex = -1;
			if (VC.GetMapIndex(new StringBuilder(map.MapName), ref lMapIndex))
			{
				if (VC.SelectMap(lMapIndex))
				{
					b = true;
				}
				else
				{
					b = false;
				}
			}
			else
			{
				b = false;
			}
			return b;
		}

		protected internal static bool ActivateLayer(ILayer layer)
		{
			bool b = true;
			int lValue = -1;
			// The lookup key is DataSource + Name with no separator added. For example, "data/"
			// and "roads" give "data/roads".
			if (VC.GetFeatureLayerIndex(new StringBuilder(layer.Class.DataSource + layer.Name), ref lValue))
			{
				if (VC.SelecteFeatureLayer(lValue))
				{
					b = true;
				}
				else
				{
					b = false;
				}
			}
			else
			{
				b = false;
			}
			return b;
		}
		/// <summary>
		/// Makes the style for the render current: the simple style, the style for GroupValue, or
		/// the group default style when GroupValue is null. Returns false for any other render
		/// type, or when the render's map or layer is not found in the engine.
		/// </summary>
		protected internal static bool ActivateStyle(IFeatureLayerRender Render, StringBuilder GroupValue)
		{
			// The || stops early, so the layer is only looked up once its map has been selected.
			if (!ActivateMap(Render.Layer.Map) || !ActivateLayer(Render.Layer))
				return false;
			if (Render.RenderType == FeatureLayerRenderType.SimpleLayerRender)
			{
				VC.SelectFeatureLayerSimpleRenderStyle();
				return true;
			}
			else if (Render.RenderType == FeatureLayerRenderType.GroupLayerRender)
			{
				if (GroupValue == null)
				{
					VC.SelectFeatureLayerGroupRenderDefaultStyle();
				}
				else
				{
					VC.SelectFeatureLayerGroupRenderStyle(GroupValue);
				}
				return true;
			}
			return false;
		}
	}
}
