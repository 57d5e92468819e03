/*
 * Declares the platform-invoke entry points into the native GIS engine that the layer and adapter
 * classes call. The engine is stateful. SelectMap, SelecteFeatureLayer, SelectRecord and the
 * style-selection calls set a current map, layer, record and style, and most other functions take
 * no such argument and act on what is current, so the selection has to come first. Nearly every
 * function returns bool for success and hands results back through ref parameters or StringBuilder
 * buffers. With no CharSet given, StringBuilder is marshalled as an ANSI buffer and bool as a
 * four-byte Win32 BOOL.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using NorteZa.Geometry;
using NorteZa.Carto;

namespace NorteZa.Carto
{
	/// <summary>
	/// Every member is a static extern, with no managed state of its own. Any ordering rules come
	/// from the engine's current selections.
	/// </summary>
	class VC
	{
		[DllImport("KMGisLib")]
		public static extern int GetTestInt();

		[DllImport("KMGisLib")]
		public static extern void TestCheckPointer();

		/// <summary>
		/// A ref POINTD gives the native side one struct address. Passing ref on an array's first
		/// element gives it the array's address instead, and ncount is the only length it receives.
		/// </summary>
		[DllImport("KMGisLib")]
		public static extern bool PointInPolygon(POINTD pnt, ref POINTD pnts, int ncount, bool bAt);
		#region 地图操作
//创建一个3套地图，参数mapname将返回图的名称，mapindex返回地图的序号，该序号系统内部使用，适用于其他方法
//说明：VC不用再创建为包含图，原来的GetFrameBound和GetActiveMap全部废弃，用SelectMap代替
		[DllImport("KMGisLib")]//创建一套图
		public static extern bool CreateMap(StringBuilder mapname, ref int mapindex);

		/// <summary>
		/// Maps are looked up by name. VCToNetUpgrade.ActivateMap and MapRefresh pair this call
		/// with SelectMap.
		/// </summary>
		[DllImport("KMGisLib")]//获取一个地图的序号
		public static extern bool GetMapIndex(StringBuilder mapname, ref int mapindex);

		[DllImport("KMGisLib")]//获取当前地图中所包含图层的个数
		public static extern bool GetLayerCount(ref int count);

		[DllImport("KMGisLib")]//获取矢量图层的序号
		public static extern bool GetFeatureLayerIndex(StringBuilder lyrname, ref int lyrindex);

		[DllImport("KMGisLib")]//激活当前地图
		public static extern bool SelectMap(int mapindex);

		//获取当前框架图象的大小
		[DllImport("KMGisLib")]
		public static extern bool GetMapImageSize(ref int size);

		[DllImport("KMGisLib")]//进行重绘
		public static extern bool MapReDraw();

		[DllImport("KMGisLib")]//获取当前地图的旋转角度
		public static extern bool GetMapAngle(ref int dangle);

		[DllImport("KMGisLib")]//设置当前地图旋转角度
		public static extern bool SetMapAngle(int dangle);

		[DllImport("KMGisLib")]//返回当前地图的类型，详见tagGeoCallType的定义
		public static extern bool GetMapType(ref int type);
		#endregion 地图操作

		#region 图层操作
//添加矢量图层到当前地图，如果在返回图层中包含图片，在调用的程序中要判断一下
		[DllImport("KMGisLib")] 
		public static extern bool AddFeatureLayer(StringBuilder shpname, StringBuilder caption, ref int lyrindex);

		#region 矢量图层
		/// <summary>
		/// After this call, the feature-layer, label, field and style functions below act on the
		/// selected layer. FeatureLayerClass reaches it through VCToNetUpgrade.ActivateLayer.
		/// </summary>
		[DllImport("KMGisLib")]//选中矢量图层，以下对矢量图层的所有操作均作用于当前矢量图层
		public static extern bool SelecteFeatureLayer(int lyrindex);

		[DllImport("KMGisLib")]//返回矢量图层的名称
		public static extern bool GetFeatureLayerName(StringBuilder name);

		[DllImport("KMGisLib")]//返回矢量图层的标签
		public static extern bool GetFeatureLayerCaption(StringBuilder caption);

		[DllImport("KMGisLib")]//返回矢量图层的类型
		public static extern bool GetFeatureLayerType(ref int type);

		[DllImport("KMGisLib")]//返回矢量图层记录的总数
		public static extern bool GetFeatureLayerRecordCount(ref int count);

		[DllImport("KMGisLib")]//设置矢量图层的可见性
		public static extern bool SetFeatureLayerVisible(bool visible);

		/// <summary>
		/// Boolean and bool are the same type, so this marshals like the other ref bool outputs.
		/// </summary>
		[DllImport("KMGisLib")]//返回矢量图层的可见性
		public static extern bool GetFeatureLayerVisible(ref Boolean visible);

		[DllImport("KMGisLib")]//设置矢量图层的绘制下限（比例尺）
		public static extern bool SetFeatureLayerMinScale(double scale);

		[DllImport("KMGisLib")]//返回矢量图层的绘制下限（比例尺）
		public static extern bool GetFeatureLayerMinScale(ref double scale);

		[DllImport("KMGisLib")]//设置矢量图层的绘制上限（比例尺）
		public static extern bool SetFeatureLayerMaxScale(double scale);

		[DllImport("KMGisLib")]//返回矢量图层的绘制上限（比例尺）
		public static extern bool GetFeatureLayerMaxScale(ref double scale);

		[DllImport("KMGisLib")]//设置需要标注的的字段的索引，-1为不进行标注
		public static extern bool SetFeatureLayerLabelIndex(int labindex);

		[DllImport("KMGisLib")]//返回需要标注的字段的索引，-1为不进行标注
		public static extern bool GetFeatureLayerLabelIndex(ref int labindex);

		#region 符号化
		/// <summary>
		/// FeatureLayerClass.Render reads this value and treats 0 as simple and 1 as group
		/// rendering.
		/// </summary>
		[DllImport("KMGisLib")]//获取当前矢量图层的符号化类型
		public static extern bool GetFeatureLayerRenderType(ref int type);

		[DllImport("KMGisLib")]//切换到简单符号化方式
		public static extern bool SetFeatureLayerSimpleRender();

		[DllImport("KMGisLib")]//选择对应于当前符号化类型的一个风格，作为当前符号化风格
		public static extern bool SelectFeatureLayerSimpleRenderStyle();

		[DllImport("KMGisLib")]//设置当前正在编辑的的简单风格的的线宽，当线宽仅对线状要素有效
		public static extern bool SetFeatureStyleLineWidth(int width);

		[DllImport("KMGisLib")]//返回当前正在编辑的的简单风格的的线宽，当线宽仅对线状要素有效
		public static extern bool GetFeatureStyleLineWidth(ref int width);

		[DllImport("KMGisLib")]//设置当前正在编辑的的简单风格的的线条颜色
		public static extern bool SetFeatureStyleLineColor(int color);

		[DllImport("KMGisLib")]//返回当前正在编辑的的简单风格的的线条颜色
		public static extern bool GetFeatureStyleLineColor(ref int color);

		[DllImport("KMGisLib")]//设置当前正在编辑的的简单风格的的填充颜色
		public static extern bool SetFeatureStyleFillColor(int color);

		[DllImport("KMGisLib")]//返回当前正在编辑的的简单风格的的填充颜色
		public static extern bool GetFeatureStyleFillColor(ref int color);
		
		[DllImport("KMGisLib")]//设置当前正在编辑的的简单风格的的点符号的类型
		public static extern bool SetFeatureStylePointSystemStyle(int type);
		#endregion

		#endregion 矢量图层

		#region 栅格图层
		[DllImport("KMGisLib")]//返回当前框架图在地图上的范围
		public static extern bool GetMapBound(ref double minx, ref double miny, ref double maxx, ref double maxy);

		/// <summary>
		/// Declared as ref Byte, so only one byte's address is passed. MapRefresh passes ref on the
		/// first element of an array sized by GetMapImageSize, which gives the engine the whole
		/// buffer.
		/// </summary>
		[DllImport("KMGisLib")]//返回当前框架图的图像，获取图片之前要获取图片的大小，其大小与显示的大小相等 
		public static extern bool GetMapImage(ref Byte bits);
		#endregion 栅格图层

		#region 属性
		/// <summary>
		/// The field functions take a field index but no layer index, so they read the layer last
		/// selected with SelecteFeatureLayer.
		/// </summary>
		[DllImport("KMGisLib")]//返回当前矢量图层属性表中字段的总数
		public static extern bool GetFieldCount(ref int count);

		[DllImport("KMGisLib")]//获取当前矢量图层中属性表中某一字段的类型
		public static extern bool GetFieldType(int fldindex, ref int type);

		/// <summary>
		/// The name comes back in the caller's StringBuilder, and the buffer's capacity limits how
		/// much text can be written.
		/// </summary>
		[DllImport("KMGisLib")]//获取当前矢量图层中属性表中某一字段的名称（字段索引，字段名 返回类型）
		public static extern bool GetFieldName(int fldindex, StringBuilder fldname);

		[DllImport("KMGisLib")]//对应于查询结果中的序号，选择当前图层的一条记录（记录索引）
		public static extern bool SelectRecord(int recindex);

		/// <summary>
		/// Takes a field index but no record index, so it reads the record last chosen with
		/// SelectRecord. Values come back as text whatever the field type.
		/// </summary>
		[DllImport("KMGisLib")]//返回当前图层的某个属性值，以文本的形式（字段索引，返回值）
		public static extern bool GetValueAsString(int fldindex, StringBuilder value);

		#endregion 属性

		#region 可视化
		[DllImport("KMGisLib")]//设置当前框架图视口大小,宽，高
		public static extern bool SetFrameBound(int width, int height);

		[DllImport("KMGisLib")]//设置当前框架图显示的地图范围
		public static extern bool SetMapBound(double minx, double miny, double maxx, double maxy);
		#endregion 可视化

		#region 查询
        /// <summary>
        /// The tolerance here is an int, while SearchByPointD takes a double distance. The count
        /// comes back through the ref.
        /// </summary>
        [DllImport("KMGisLib")]//根据点查询，返回记录数目（查询的地图坐标点，在地图上的容差V，SQL语句）
		public static extern bool SearchByPoint(POINTD pt, int per, StringBuilder psql, ref int count);

        [DllImport("KMGisLib")]//根据点查询，返回记录数目，单位米（查询的地图坐标点，在地图上的容差V，SQL语句）
		public static extern bool SearchByPointD(POINTD pt, double distance, StringBuilder psql, ref int count);

		[DllImport("KMGisLib")]//根据多边形查询，返回记录数目（查询的地图多边形，点的个数，SQL语句）
		public static extern bool SearchByPolygon(ref POINTD pts, int ptscount, StringBuilder psql, ref int count);

		[DllImport("KMGisLib")]//为矢量图层设置线状符号化时线的类型
		public static extern bool SetFeatureStyleLineSystemStyle(int type);

		/// <summary>
		/// Turns a position among the search results into a record index, which can then be passed
		/// to SelectRecord.
		/// </summary>
		[DllImport("KMGisLib")]//从查询结果中获取某一条记录的序号以便再次对属性或几何数据进行查询（查询的结果序号，返回记录序号）
		public static extern bool GetSearchResult(int rstindex, ref int recindex);

		[DllImport("KMGisLib")]//使用指定的查询条件进行查询（查询语句，查询的记录总数）
		public static extern bool SearchBySQL(StringBuilder psql, ref int count);

		/// <summary>
		/// The name is used exactly as declared: the entry point is looked up by this spelling.
		/// </summary>
		[DllImport("KMGisLib")]//返回指定字符串的字的ID号（字段名，字段所在位置的索引号）
		public static extern bool GetFiledIndex(StringBuilder fldname, ref int fldindex);

		[DllImport("KMGisLib")]//返回查询结果的记录总数
		public static extern bool GetSearchResultCount(ref int count);
		#endregion 查询

		#region 几何数据处理
		//返回当前记录中几何数据由几个部分组成
		[DllImport("KMGisLib")]
		public static extern bool GetGeometryPartCount(ref int count);

		//返回某一部分中包含点的个数（部分的索引号，点的个数）
		[DllImport("KMGisLib")]
		public static extern bool GetGeometryPointCount(int part, ref int count);

		//返回第几部分中的一个点（部分的索引，点的索引，返回点的坐标）
		[DllImport("KMGisLib")]
		public static extern bool GetGeometryPoint(int part, int point, ref POINTD pt);
		/// <summary>
		/// The int and double arrays are blittable and passed as pointers to their first elements.
		/// partcount and pointcount are the only length information the native side gets.
		/// </summary>
		[DllImport("KMGisLib")]
		public static extern bool AddGeometry(int type, int partcount, int[] partoff, int pointcount, double[] px, double[] py);
		/// <summary>
		/// Same arguments as AddGeometry, plus the index of the record to replace.
		/// </summary>
		[DllImport("KMGisLib")]
		public static extern bool UpdateGeometry(int recindex, int type, int partcount, int[] partoff, int pointcount, double[] px, double[] py);
		
		#endregion 几何数据处理

		#region ？？
//在当前图层的记录集中建立一个新的记录，用于创建保存新的属性与几何数据（无参数返回布尔类型）
		[DllImport("KMGisLib")]
		public static extern bool NewRecord();

		/// <summary>
		/// Values are always passed as text in a StringBuilder, whatever the field's type.
		/// </summary>
		[DllImport("KMGisLib")]//设置新建记录是各属性的值，字段的ID，值
		public static extern bool SetNewRecordValue(int field, StringBuilder value);

		[DllImport("KMGisLib")]//将该记录加入到相应的图层中。（无参数返回布尔类型）
		public static extern bool AddNewRecordIntoLayer();

		[DllImport("KMGisLib")]//使用新建的记录中的数据去更新选中的存在的记录（记录索引）
		public static extern bool UpdateRecordByNewRecord(int recindex);

		[DllImport("KMGisLib")]//删除当前图层中选中的某一个记录（记录索引）
		public static extern bool DeleteRecord(int recindex);
		#endregion ？？

		#region 总 分类符号化

		#region 总 分类符号化基本函数

//对矢量图层中属性记录进行分类符号化(字段的序号，在符号化选择某一分类符号时才用到)
		[DllImport("KMGisLib")]
		public static extern bool SetFeatureLayerGroupRender(int field);

		/// <summary>
		/// FeatureLayerClass.Render uses this index to look up the grouping field's name.
		/// </summary>
		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerGroupRenderField(ref int field);

		[DllImport("KMGisLib")]//新建一个分类符号化的风格
		public static extern bool NewFeatureStyle();

		/// <summary>
		/// The value string is the field value this style is attached to.
		/// SelectFeatureLayerGroupRenderStyle later takes the same kind of string.
		/// </summary>
		[DllImport("KMGisLib")]//为分类进行符号化风格时，添加一个新的风格，步骤是NewFeatureStyle()之后，对风格进行设置，然后再调用该函数
		public static extern bool AddNewStyleToGroupRender(StringBuilder value);

		[DllImport("KMGisLib")]//选择分类符号化时的一个风格，作为当前符号化风格（字段的对应值的字符串）
		public static extern bool SelectFeatureLayerGroupRenderStyle(StringBuilder value);

		/// <summary>
		/// VCToNetUpgrade.ActivateStyle calls this when it is given no group value, and the string
		/// overload otherwise.
		/// </summary>
		[DllImport("KMGisLib")]//设置默认分类符号化
		public static extern bool SelectFeatureLayerGroupRenderDefaultStyle();

		/// <summary>
		/// ids is declared as one ref int. Passing ref on an array's first element hands the native
		/// side that array's address.
		/// </summary>
		[DllImport("KMGisLib")]//返回当前分类符号化下满足相同分类字符串的所有记录
		public static extern bool GetGroupRecords(int field, ref int count, ref int ids);
		#endregion 总 分类符号化基本函数

		#region 假的分类测量函数
		[DllImport("KMGisLib")]//两点距离计算，返回距离
		public static extern bool GetDistance(POINTD pt1, POINTD pt2, ref double distance);

		[DllImport("KMGisLib")]//设置框架图视口显示最小像素
		public static extern bool SetShowMinPixel(int width, int height);

		[DllImport("KMGisLib")]//设置当前矢量图层的最小标注范围（比例尺）
		public static extern bool SetFeatureLayerLabelMinScale(double scale);

		[DllImport("KMGisLib")]//返回当前矢量图层的最小标注范围（比例尺）
		public static extern bool GetFeatureLayerLabelMinScale(ref double scale);

		[DllImport("KMGisLib")]//设置当前矢量图层的最大标注范围（比例尺）
		public static extern bool SetFeatureLayerLabelMaxScale(double scale);

		[DllImport("KMGisLib")]//返回当前矢量图层的最大标注范围（比例尺）
		public static extern bool GetFeatureLayerLabelMaxScale(ref double scale);

		[DllImport("KMGisLib")]//返回当前整个地图的地图范围，多个图的结合
		public static extern bool GetFullMapBound(ref double minx, ref double miny, ref double maxx, ref double maxy);

		/// <summary>
		/// System.Drawing.Point is a struct of two ints, X then Y, so it crosses by value without
		/// conversion.
		/// </summary>
		[DllImport("KMGisLib")]//返回窗口到地图的坐标转换,视口点转换为地图
		public static extern bool GetMapPoint(System.Drawing.Point pt, ref POINTD p);

		[DllImport("KMGisLib")]//返回地图到窗口的坐标转换，地图点转换为视口
		public static extern bool GetFramePoint(POINTD pt, ref System.Drawing.Point p);

		[DllImport("KMGisLib")]//返回地图比例尺当地图数据单位为度时返回1度对应的比例尺
		public static extern bool GetMapScale(ref double scale);

		[DllImport("KMGisLib")]//设置地图比例尺
		public static extern bool SetMapScale(double scale);

		[DllImport("KMGisLib")]//得到地图当前中心点
		public static extern bool GetMapCenter(ref POINTD p);

		[DllImport("KMGisLib")]//设置地图中心，
		public static extern bool SetMapCenter(POINTD p);

		[DllImport("KMGisLib")]//得到当前地图的距离比例尺
		public static extern bool GetMapDistanceScale(ref double scale);
		#endregion 假的分类测量函数

		#region 删除图层
		[DllImport("KMGisLib")]//移除目前地图的某个图层
		public static extern bool RemoveFeatureLayer(int lyrindex);
		#endregion 删除图层

		#region 内存图层
		/// <summary>
		/// The field layout arrives in several parts: a count, type and name strings in single
		/// StringBuilders, and parallel arrays of sizes and decimals.
		/// VCToNetUpgrade.AddFeatureLayer fills these from MemoryFeatureClassClass.
		/// </summary>
		[DllImport("KMGisLib")]//创建一个内存图层，并添加到当前地图中
		public static extern bool AddMemLayer(StringBuilder name, StringBuilder caption, int maxrecs, int geotype, int flds, StringBuilder fldtypes, int[] fldsizes, int[] flddecimals, StringBuilder fldnames, ref int lyrindex);

		#endregion 内存图层

		#region 标注控制
		/// <summary>
		/// These label controls act on the selected layer. FeatureLayerClass wraps each pair with
		/// map and layer activation.
		/// </summary>
		[DllImport("KMGisLib")]//标注控制是否还有分裂行标注
		public static extern bool SetFeatureLayerSingleLabel(bool b);

		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerSingleLabel(ref bool b);

		[DllImport("KMGisLib")]//标注控制的控制方式
		public static extern bool SetFeatureLayerLabelArrangementType(int labtype);

		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerLabelArrangementType(ref int labtype);

		[DllImport("KMGisLib")]//标注的级别
		public static extern bool SetFeatureLayerLabelLevel(int lablevel);

		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerLabelLevel(ref int lablevel);

		[DllImport("KMGisLib")]//改变标注的字体的大小
		public static extern bool SetFeatureLayerLabelFontSize(int nsize);

		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerLabelFontSize(ref int nsize);

		[DllImport("KMGisLib")]//对重叠要素是否去掉标注
		public static extern bool SetFeatureLayerAuto(bool b);

		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerAuto(ref bool b);

		[DllImport("KMGisLib")]//是否允许相同的标注
		public static extern bool SetFeatureLayerIsAllowSameLabel(bool b);

		[DllImport("KMGisLib")]
		public static extern bool GetFeatureLayerIsAllowSameLabel(ref bool b);

		#endregion 标注控制

        #region 点，线，面类型符号
        /// <summary>
        /// FeatureLayerClass calls the symbol functions in this region without activating a map or
        /// layer, so they work on the engine's current style.
        /// </summary>
        [DllImport("KMGisLib")]//返回当前线符号的组合符号数量从0开始
        public static extern bool GetFeatureStyleLineStyleSymbolCount(ref int count);

        [DllImport("KMGisLib")]//设置线符号中某个符号的线宽
        public static extern bool SetFeatureStyleLineStyleSymbolWidth(int nSymbol, int width);

        [DllImport("KMGisLib")]//获取线符号中某个符号的线宽
        public static extern bool GetFeatureStyleLineStyleSymbolWidth(int nSymbol, ref int width);

        /// <summary>
        /// The colour is the integer produced by Color.ToArgb. The getter below is turned back with
        /// Color.FromArgb.
        /// </summary>
        [DllImport("KMGisLib")]//设置线符号中某个符号的线条颜色
        public static extern bool SetFeatureStyleLineStyleSymbolColor(int nSymbol, int color);

        [DllImport("KMGisLib")]//获取线符号中某个符号的线条颜色
        public static extern bool GetFeatureStyleLineStyleSymbolColor(int nSymbol, ref int color);
        #endregion

        #endregion 总 分类符号化

		#endregion 图层操作
    }
}
