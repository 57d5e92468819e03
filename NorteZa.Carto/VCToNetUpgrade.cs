/*
 * Connects Map and layer objects to index-based VC calls. Each operation looks its object up by a
 * name string: the map name, DataSource plus Name for feature layers, or Name alone for raster
 * layers. It passes the returned index to a VC select call and only then issues the actual
 * operation. ActivateMap, ActivateLayer and ActivateStyle package these lookups for other classes,
 * which must call them before any VC call that depends on the current map or layer. After a
 * feature layer is added, AddFeatureLayer writes the class's geometry type from the layer type
 * code it reads back.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// 针对核心地图库升级，不公开的类
    /// </summary>
    class VCToNetUpgrade
    {
        /// <summary>
        /// 地图创建
        /// </summary>
        public static void CreateMap(Map map)
        {
            // The index returned through MapIndex is discarded; later calls find the map again by
            // its MapName through VC.GetMapIndex.
            int MapIndex = -1;
            VC.CreateMap(new StringBuilder(map.MapName), ref MapIndex);
        }

        /// <summary>
        /// 地图重绘
        /// </summary>
        public static Bitmap MapRefresh(Map map)
        {
            // Stays null, and is returned as null, when the map name does not resolve or
            // VC.SelectMap fails.
            Bitmap retImage = null;

            int MapIndex = -1;
            if (VC.GetMapIndex(new StringBuilder(map.MapName), ref MapIndex))
            {
                if (VC.SelectMap(MapIndex))
                {
                    VC.MapReDraw();

                    // VC.GetMapImageSize sets Length, which sizes the buffer. VC.GetMapImage then
                    // receives a reference to the buffer's first element and writes from there.
                    int Length = 0;
                    VC.GetMapImageSize(ref Length);
                    byte[] b = new byte[Length];
                    VC.GetMapImage(ref b[0]);

                    // A Bitmap made from a stream needs the stream to stay open while the bitmap
                    // is used, so it is not closed here. It is copied to 32-bit ARGB: Mono's
                    // PictureBox leaves a 24-bit image (what an opaque PNG loads as) of its size blank.
                    MemoryStream stream = new MemoryStream(b);
                    retImage = new Bitmap(new Bitmap(stream));
                }
            }

            return retImage;
        }


        #region 地图图层相关操作

        public static bool AddFeatureLayer(IFeatureLayer lyr, bool isSpatialIndex)
        {
            // True only when the map is found and selected, the add call succeeds, and the new
            // layer index can be selected. A Class.Type other than the two handled cases leaves
            // Status false.
            bool retVal = false;

            int MapIndex = -1;
            if (VC.GetMapIndex(new StringBuilder(lyr.Map.MapName), ref MapIndex))
            {
                if (VC.SelectMap(MapIndex))
                {
                    int Index = -1;
                    bool Status = false;
                    switch(lyr.Class.Type)
                    {
                        case ClassType.FeatureClass:
                            if(isSpatialIndex==false)
                            {
                                // Feature layers are registered under DataSource + Name, the same
                                // string ActivateLayer later uses to find them. isSpatialIndex
                                // only chooses between VC.AddFeatureLayer and VC.AddFeatureLayer1.
                                Status = VC.AddFeatureLayer(new StringBuilder(lyr.Class.DataSource + lyr.Name), new StringBuilder(lyr.Caption), ref Index);
                            }
                            else
                            {
                                Status = VC.AddFeatureLayer1(new StringBuilder(lyr.Class.DataSource + lyr.Name), new StringBuilder(lyr.Caption), ref Index);
                            }
                            break;
                        case ClassType.MemoryFeatureClass:
                            MemoryFeatureClassClass fcclass = (MemoryFeatureClassClass)lyr.Class;
                            // GetCreateInfo runs first. AddMemLayer then reads CreateMaxRecs,
                            // CreateFields.Count and the _VCField arrays from the same object. A
                            // memory layer is added under lyr.Name alone.
                            fcclass.GetCreateInfo();

                            Status = VC.AddMemLayer(new StringBuilder(lyr.Name), new StringBuilder(lyr.Caption), fcclass.CreateMaxRecs, fcclass.GetVCGeoType(), fcclass.CreateFields.Count, fcclass._VCFieldsType, fcclass._VCFieldLength, fcclass._VCFieldDecimals, fcclass._VCFieldName, ref Index);
                            break;
                    }

                    if (Status)
                    {
                        if (VC.SelecteFeatureLayer(Index))
                        {
                            int Type = -1;
                            VC.GetFeatureLayerType(ref Type);
                            // lyr.Class is cast to FeatureClassClass in both branches so that
                            // _GeometryType can be written on it.
                            FeatureClassClass fclass = (FeatureClassClass)lyr.Class;
                            // Each group of three codes maps to one geometry type; for example, 3,
                            // 13 and 23 all give Polyline. Any code outside the twelve listed,
                            // including -1 if the call leaves Type unset, keeps _GeometryType as
                            // it was, and retVal still becomes true.
                            switch (Type)
                            {
                                case 1:
                                case 11:
                                case 21: fclass._GeometryType = GeometryType.Point; break;
                                case 8:
                                case 18:
                                case 28: fclass._GeometryType = GeometryType.MultiPoint; break;
                                case 3:
                                case 13:
                                case 23: fclass._GeometryType = GeometryType.Polyline; break;
                                case 5:
                                case 15:
                                case 25: fclass._GeometryType = GeometryType.Polygon; break;
                            }

                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// 增加栅格图层
        /// </summary>
        public static void AddRasterLayer(IRasterLayer lyr)
        {
            // Nothing happens when the map name does not resolve or the map cannot be selected.
            // The result and the new index from VC.AddRasterLayer are not used.
            int MapIndex = -1;
            if (VC.GetMapIndex(new StringBuilder(lyr.Map.MapName), ref MapIndex))
            {
                if (VC.SelectMap(MapIndex))
                {
                    int Index = -1;
                    // The casts throw unless lyr is a RasterLayerClass whose _band is a
                    // RasterBandClass.
                    RasterLayerClass c = (RasterLayerClass)lyr;
                    RasterBandClass b = (RasterBandClass)c._band;
                    // The layer is added under lyr.Name, the string ActivateLayer uses to find
                    // raster layers. The band supplies the file location and the scale range.
                    VC.AddRasterLayer(new StringBuilder(lyr.Name), new StringBuilder(lyr.Caption),
                        new StringBuilder(b._FileLocation), b._MinScale, b._MaxScale, ref Index);
                }
            }
        }

        #endregion

        #region 地图相关不公开的操作

        /// <summary>
        /// 激活地图
        /// </summary>
        protected internal static bool ActivateMap(Map map)
        {
            // This initial value is overwritten on every path, so the method returns true only
            // when the name resolves to an index and VC.SelectMap accepts that index.
            bool retVal = true;

            int index = -1;
            if (VC.GetMapIndex(new StringBuilder(map.MapName), ref index))
            {
                if (VC.SelectMap(index))
                    retVal = true;
                else
                    retVal = false;
            }
            else
                retVal = false;
            return retVal;
        }

        /// <summary>
        /// 激活图层
        /// </summary>
        protected internal static bool ActivateLayer(ILayer layer)
        {
            bool retVal = true;
            int index = -1;

            // Feature layers are looked up by DataSource + Name and raster layers by Name alone,
            // matching the strings used when they were added. Any other LayerType returns true
            // without a VC call.
            if (layer.Type == LayerType.FeatureLayer)
            {
                if (VC.GetFeatureLayerIndex(new StringBuilder(layer.Class.DataSource + layer.Name), ref index))
                {
                    if (VC.SelecteFeatureLayer(index))
                        retVal = true;
                    else
                        retVal = false;
                }
                else
                    retVal = false;
            }
            else if (layer.Type == LayerType.RasterLayer)
            {
                if (VC.GetFeatureLayerIndex(new StringBuilder(layer.Name), ref index))
                {
                    if (VC.SelecteFeatureLayer(index))
                        retVal = true;
                    else
                        retVal = false;
                }
                else
                    retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Selects which style the following VC style calls change: the simple style, a group's
        /// style, or the group default when GroupValue is null. Returns false for NullRender, or
        /// when the render's map or layer is not found in the engine. RenderType queries the engine
        /// on each read.
        /// </summary>
        protected internal static bool ActivateStyle(IFeatureLayerRender Render, StringBuilder GroupValue)
        {
            // The map is activated before the layer, and a failure in either one stops the method
            // here with false.
            if (!ActivateMap(Render.Layer.Map) || !ActivateLayer(Render.Layer))
                return false;

            if (Render.RenderType == FeatureLayerRenderType.SimpleLayerRender)
            {
                // Simple rendering ignores GroupValue entirely, so any value passed in has no
                // effect on this branch.
                VC.SelectFeatureLayerSimpleRenderStyle();
                return true;
            }
            else if (Render.RenderType == FeatureLayerRenderType.GroupLayerRender)
            {
                if (GroupValue == null)
                    VC.SelectFeatureLayerGroupRenderDefaultStyle();
                else
                    VC.SelectFeatureLayerGroupRenderStyle(GroupValue);
                return true;
            }
            else
                return false;
        }

        #endregion
    }
}
