/*
 * Declares the native entry points of the GIS library that the Carto wrappers call. They cover
 * test hooks, coordinate systems, maps and layers, rendering styles, records and fields, spatial
 * and SQL search, geometry, group rendering, labeling, and memory and raster layers. Most
 * functions take no map or layer handle and act on whatever map, layer, record or style is
 * currently selected on the native side, so callers activate a map and layer first. Results come
 * back through ref arguments and caller-allocated StringBuilder buffers, and most functions return
 * a success flag.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// An internal static holder for P/Invoke declarations. No EntryPoint is set, so each method
    /// name must match the exported symbol exactly, and names such as SelecteFeatureLayer and
    /// GetFiledIndex cannot be renamed without breaking the binding. A missing export raises
    /// EntryPointNotFoundException on the first call.
    /// </summary>
    class VC
    {
        //-----------------------------测试函数---------------------------------
        [DllImport("KMGisLib")]
        public static extern int GetTestInt();
        [DllImport("KMGisLib")]
        public static extern void TestCheckPointer();
        /// <summary>
        /// POINTD values are passed by value here. ref pnts passes the address of the first point,
        /// so callers pass ref to element 0 of an array, and ncount gives the number of points
        /// because a pointer carries no length.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool PointInPolygon(POINTD pnt, ref POINTD pnts, int ncount, bool bAt);
        //-------------------------------坐标系与投影系
        [DllImport("KMGisLib")]
        public static extern int GetFeatureLayerCoordinateSystem();
        [DllImport("KMGisLib")]
        public static extern int GetFeatureLayerProjection();
        /// <summary>
        /// Coordinate system and projection are exchanged as plain ints, the same kind of codes
        /// that SearchByPointD and GetDistance1 take explicitly.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerCoordinateSystem(int p);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerProjection(int p);
        [DllImport("KMGisLib")]
        public static extern int GetMapProjection();
        [DllImport("KMGisLib")]
        public static extern bool SetMapProjection(int p);
        //------------------------------地图及图层操作--------------------------------------
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool CreateMap(StringBuilder mapname, ref int mapindex);
        /// <summary>
        /// CharSet.Ansi marshals each StringBuilder as an ANSI char buffer, and the index comes
        /// back through the ref argument. The bool return is marshaled as the 4-byte Win32 BOOL,
        /// which is the .NET default.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetMapIndex(StringBuilder mapname, ref int mapindex);
        [DllImport("KMGisLib")]
        public static extern bool GetLayerCount(ref int count);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetFeatureLayerIndex(StringBuilder lyrname, ref int lyrindex);
        /// <summary>
        /// SelectMap and SelecteFeatureLayer set the native current map and layer. The calls that
        /// take no index argument act on that selection, so it must be made before them.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SelectMap(int mapindex);
        /// <summary>
        /// The image size and the image bits come from separate calls. GetMapImage receives the
        /// address of the byte passed by ref, so callers pass ref to element 0 of a buffer, and
        /// that buffer must be large enough for what the native side writes.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetMapImageSize(ref int size);
        [DllImport("KMGisLib")]
        public static extern bool MapReDraw();
        [DllImport("KMGisLib")]
        public static extern bool GetMapAngle(ref int dangle);
        [DllImport("KMGisLib")]
        public static extern bool SetMapAngle(int dangle);

        [DllImport("KMGisLib")]
        public static extern bool GetMapType(ref int type);
        /// <summary>
        /// The file path is marshaled as an ANSI string, so characters outside the system code page
        /// cannot be passed through as they are.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool FromKmd(StringBuilder file);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool SaveKmd(StringBuilder file);
        //------------------------------图层加载/卸载/选择------------------------
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool AddFeatureLayer(StringBuilder shpname, StringBuilder caption, ref int lyrindex);
        /// <summary>
        /// AddFeatureLayer and AddFeatureLayer1 have the same signature: a file name and caption go
        /// in, and the new layer's index comes out through lyrindex.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool AddFeatureLayer1(StringBuilder shpname, StringBuilder caption, ref int lyrindex);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool SelecteFeatureLayer(int lyrindex);
        /// <summary>
        /// The name and the caption are written into the caller's StringBuilder, whose capacity
        /// must cover the longest value the native side may write.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetFeatureLayerName(StringBuilder name);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetFeatureLayerCaption(StringBuilder caption);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerType(ref int type);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerRecordCount(ref int count);
        /// <summary>
        /// The bool argument is marshaled as a 4-byte BOOL, and so is the ref bool in
        /// GetFeatureLayerVisible.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerVisible(bool visible);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerVisible(ref bool visible);

        /// <summary>
        /// The scale limits are doubles; LayerClass wraps these four calls for its MinVisibleScale
        /// and MaxVisibleScale properties.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerMinScale(double scale);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerMinScale(ref double scale);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerMaxScale(double scale);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerMaxScale(ref double scale);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerLabelIndex(int labindex);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerLabelIndex(ref int labindex);
        //------------------------------渲染-----------------------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerRenderType(ref int type);
        /// <summary>
        /// The style width and color setters and getters below take no style argument. They act on
        /// whichever style the native side has selected, for example through
        /// SelectFeatureLayerSimpleRenderStyle or the group-render select calls.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerSimpleRender();
        [DllImport("KMGisLib")]
        public static extern bool SelectFeatureLayerSimpleRenderStyle();
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStyleLineWidth(int width);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureStyleLineWidth(ref int width);
        /// <summary>
        /// Each color travels as a single int, so a System.Drawing.Color must be converted before
        /// and after these calls.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStyleLineColor(int color);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureStyleLineColor(ref int color);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStyleFillColor(int color);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureStyleFillColor(ref int color);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStylePointSystemStyle(int type);
        //-------------------------------地理显示---------------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetMapImage(ref byte bits);
        /// <summary>
        /// GetMapBound and GetFullMapBound return extents through four ref doubles, and SetMapBound
        /// takes an extent by value in the same min-x, min-y, max-x, max-y order.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetMapBound(ref double minx, ref double miny, ref double maxx, ref double maxy);
        //--------------------------------记录集操作---------------------------------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetFieldCount(ref int count);
        /// <summary>
        /// The field calls act on the active layer; FieldsClass wraps GetFieldCount, GetFieldType,
        /// GetFieldName and GetFiledIndex.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetFieldType(int fldindex, ref int type);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetFieldName(int fldindex, StringBuilder fldname);
        /// <summary>
        /// GetValueAsString takes no record index, so it reads from the record chosen by
        /// SelectRecord and writes the value as text into the caller's buffer.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SelectRecord(int recindex);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetValueAsString(int fldindex, StringBuilder value);
        //-----------------------------------------空间查询------------------------------------------
        [DllImport("KMGisLib")]
        public static extern bool SearchByPoint(POINTD pt, int per, StringBuilder psql, ref int count);
        /// <summary>
        /// SearchByPoint sets no CharSet, but the DllImport default is also Ansi, so psql marshals
        /// the same way as in SearchBySQL. Each search reports its number of matches through count.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SearchByPointD(int p_CoordinateSystem, int p_Projection, POINTD pt, double distance, StringBuilder psql, ref int count);
        /// <summary>
        /// pts is the address of the first of ptscount contiguous POINTD values.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SearchByPolygon(ref POINTD pts, int ptscount, StringBuilder psql, ref int count);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStyleLineSystemStyle(int type);
        [DllImport("KMGisLib")]
        public static extern bool SetFrameBound(int width, int height);
        [DllImport("KMGisLib")]
        public static extern bool SetMapBound(double minx, double miny, double maxx, double maxy);
        /// <summary>
        /// GetSearchResult turns a result position into a record index, and GetSearchResultCount
        /// reports how many results there are to read.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetSearchResult(int rstindex, ref int recindex);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool SearchBySQL(StringBuilder psql, ref int count);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool GetFiledIndex(StringBuilder fldname, ref int fldindex);
        [DllImport("KMGisLib")]
        public static extern bool GetSearchResultCount(ref int count);
        //------------------------------几何对象操作-------------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetGeometryPartCount(ref int count);
        /// <summary>
        /// Geometry is read part by part: GetGeometryPartCount gives the number of parts,
        /// GetGeometryPointCount gives the points in one part, and GetGeometryPoint gives each
        /// point of that part.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetGeometryPointCount(int part, ref int count);
        [DllImport("KMGisLib")]
        public static extern bool GetGeometryPoint(int part, int point, ref POINTD pt);
        /// <summary>
        /// The coordinates go as the parallel arrays px and py, with partoff holding partcount
        /// entries. The counts are passed separately because a marshaled array pointer carries no
        /// length. UpdateGeometry takes the same data plus the index of the record to replace.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool AddGeometry(int type, int partcount, int[] partoff, int pointcount, double[] px, double[] py);
        [DllImport("KMGisLib")]
        public static extern bool UpdateGeometry(int recindex, int type, int partcount, int[] partoff, int pointcount, double[] px, double[] py);
        /// <summary>
        /// None of NewRecord, SetNewRecordValue, AddNewRecordIntoLayer and UpdateRecordByNewRecord
        /// takes a record handle, so they share one pending record held on the native side, and
        /// field values are passed as text.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool NewRecord();
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool SetNewRecordValue(int field, StringBuilder value);
        [DllImport("KMGisLib")]
        public static extern bool AddNewRecordIntoLayer();
        [DllImport("KMGisLib")]
        public static extern bool UpdateRecordByNewRecord(int recindex);
        /// <summary>
        /// IFeatureClass.DeleteFeature calls DeleteRecord with the feature's DataIndex.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool DeleteRecord(int recindex);
        //-------------------------------------------分组着色----------------------------------------
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerGroupRender(int field);
        /// <summary>
        /// Group rendering is keyed by a field index, while AddNewStyleToGroupRender and
        /// SelectFeatureLayerGroupRenderStyle identify a group by its value as text.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerGroupRenderField(ref int field);
        [DllImport("KMGisLib")]
        public static extern bool NewFeatureStyle();
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool AddNewStyleToGroupRender(StringBuilder value);
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool SelectFeatureLayerGroupRenderStyle(StringBuilder value);
        [DllImport("KMGisLib")]
        public static extern bool SelectFeatureLayerGroupRenderDefaultStyle();
        /// <summary>
        /// ids is the address of the first element of an int buffer passed by ref, so that buffer
        /// must hold as many ids as the native side writes.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetGroupRecords(int field, ref int count, ref int ids);
        [DllImport("KMGisLib")]
        public static extern bool GetDistance(POINTD pt1, POINTD pt2, ref double distance);
        /// <summary>
        /// GetDistance1 and SearchByPointD take the coordinate system and projection codes
        /// explicitly, which GetDistance and SearchByPoint do not.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetDistance1(int p_CoordinateSystem, int p_Projection, POINTD pt1, POINTD pt2, ref double distance);

        //--------------------------------最小像素、标注比例尺---------------------------
        [DllImport("KMGisLib")]
        public static extern bool SetShowMinPixel(int width, int height);
        /// <summary>
        /// The label scale limits follow the same pattern as the layer visible scales: doubles go
        /// in by value and come back through ref.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerLabelMinScale(double scale);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerLabelMinScale(ref double scale);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerLabelMaxScale(double scale);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerLabelMaxScale(ref double scale);
        //-------------------------------屏幕点与地图点的转换------------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetFullMapBound(ref double minx, ref double miny, ref double maxx, ref double maxy);
        /// <summary>
        /// GetMapPoint converts a System.Drawing.Point, which is two ints passed by value, into a
        /// map POINTD, and GetFramePoint converts in the other direction.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetMapPoint(Point pt, ref POINTD p);
        [DllImport("KMGisLib")]
        public static extern bool GetFramePoint(POINTD pt, ref Point p);
        [DllImport("KMGisLib")]
        public static extern bool GetMapScale(ref double scale);
        [DllImport("KMGisLib")]
        public static extern bool SetMapScale(double scale);
        [DllImport("KMGisLib")]
        public static extern bool GetMapCenter(ref POINTD p);
        [DllImport("KMGisLib")]
        public static extern bool SetMapCenter(POINTD p);
        //------------------------------内存图层-------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetMapDistanceScale(ref double scale);
        [DllImport("KMGisLib")]
        public static extern bool RemoveFeatureLayer(int lyrindex);
        /// <summary>
        /// The layout of the flds fields is passed as the fldtypes and fldnames strings plus the
        /// fldsizes and flddecimals int arrays. maxrecs and geotype are ints, and the new layer's
        /// index comes back through lyrindex.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool AddMemLayer(StringBuilder name, StringBuilder caption, int maxrecs, int geotype, int flds, StringBuilder fldtypes, int[] fldsizes, int[] flddecimals, StringBuilder fldnames, ref int lyrindex);
        //--------------------------------标准和权重--------------------------------------------
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerSingleLabel(bool b);
        /// <summary>
        /// The label flags use 4-byte BOOL marshaling both as values and through ref.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerSingleLabel(ref bool b);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerLabelArrangementType(int labtype);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerLabelArrangementType(ref int labtype);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerLabelLevel(int lablevel);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerLabelLevel(ref int lablevel);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerLabelFontSize(int nsize);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerLabelFontSize(ref int nsize);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerAuto(bool b);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerAuto(ref bool b);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureLayerIsAllowSameLabel(bool b);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerIsAllowSameLabel(ref bool b);
        //----------------------------------------线符号表示法----------------------------------------
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureStyleLineStyleSymbolCount(ref int count);
        /// <summary>
        /// Line symbols are addressed by the index nSymbol, and GetFeatureStyleLineStyleSymbolCount
        /// reports how many the selected style has.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStyleLineStyleSymbolWidth(int nSymbol, int width);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureStyleLineStyleSymbolWidth(int nSymbol, ref int width);
        [DllImport("KMGisLib")]
        public static extern bool SetFeatureStyleLineStyleSymbolColor(int nSymbol, int color);
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureStyleLineStyleSymbolColor(int nSymbol, ref int color);
        //--------------------------------影像图层--------------------------------------------
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool AddRasterLayer(StringBuilder name, StringBuilder caption, StringBuilder tifname, double minscale, double maxscale, ref int lyrindex);
        /// <summary>
        /// AddRasterLayer adds a layer from one image with a name, a caption and a scale range, and
        /// returns its index. AddRasterBand takes only the image and its scale range, which are the
        /// values RasterBandClass holds.
        /// </summary>
        [DllImport("KMGisLib", CharSet = CharSet.Ansi)]
        public static extern bool AddRasterBand(StringBuilder tifname, double minscale, double maxscale);

    }
}
