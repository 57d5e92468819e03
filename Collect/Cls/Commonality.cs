/*
 * Static helpers for a map application built on the NorteZa map controls. They copy a feature
 * layer's attributes into DataTables, open filtered feature cursors, and compute bounding
 * envelopes over lists of selected point, line or polygon features. They also find and remove
 * layers by name, and build in-memory point and line layers with fixed fields and styling. The
 * layer-reading methods take a layer index, so a caller typically resolves it first with
 * GetLayerIndex, which returns -1 when no name matches. A small text file serves as an id counter,
 * and public static fields hold values shared across the program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorteZa.MapControls;
using NorteZa.Geometry;
using NorteZa.Carto;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Reflection;
using NorteZa.Carto.Render;
using System.Drawing;

namespace Collect.Cls
{
    public class Commonality
    {
        /// <summary>
        /// Shared, writable layer name; nothing in this class reads it.
        /// </summary>
        public static string strQueryLayerName = "StationS";
        /// <summary>
        /// 用于删除DataTable中某行
        /// </summary>
        /// <param name="varId"></param>
        /// <param name="varCol"></param>
        /// <param name="mData"></param>
        public static void RemoveRec(string varId, int varCol, DataTable mData)
        {
            if (mData != null)
            {
                // Matches on the column's string form, so a numeric id must be passed as its text.
                // A null table is ignored. After a removal the same index holds the next row.
                for (int i = 0; i <= mData.Rows.Count - 1; i++)
                {
                    if (mData.Rows[i][varCol].ToString() == varId)
                    {
                        mData.Rows.RemoveAt(i);
                        i--;
                    }
                }
            }
        }
        /// <summary>
        /// 获取图层数据,生成一个DataTable
        /// </summary>
        /// <param name="mapControl">MapControl</param>
        /// <param name="varIndex">图层下标</param>
        /// <returns>DataTable</returns>
        public static DataTable GetLayerData(MapControl mapControl, int varIndex)
        {
            DataTable mData = new DataTable();
            string varFld;
            //创建数据表
            DataRow mRow;
            IFeatureLayer pLayer = (IFeatureLayer)mapControl.Map.GetLayer(varIndex);
            IFeatureClass mFeatureclass = (IFeatureClass)pLayer.Class;
            string mStrSection = "";
            for (int i = 0; i < mFeatureclass.Fields.FieldCount; i++)
            {
                varFld = (mFeatureclass.Fields.GetField(i)).Name;
                // Each field becomes a column of the default string type, in field order, so a row
                // can later be filled by field position.
                mData.Columns.Add(varFld);
                mStrSection = mStrSection + i.ToString() + ":" + varFld + ":";
            }
            // An empty where clause is passed to Search, and the cursor is walked with Next until
            // it returns null.
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = new StringBuilder("");
            IFeatureCursor iCursor = mFeatureclass.Search(pQueryFilter);
            IFeature Cfeature = iCursor.Next();

            while (Cfeature != null)
            {
                mRow = mData.NewRow();
                // Values are copied by position into the columns made above; the loop bound comes
                // from the feature's own class fields.
                for (int i = 0; i < Cfeature.Class.Fields.FieldCount; i++)
                {
                    mRow[i] = Cfeature.GetValue(i);
                }
                mData.Rows.Add(mRow);
                Cfeature = iCursor.Next();
            }
            // One blank row is appended after the feature rows, so the table always has at least
            // one row; a layer with three features gives four rows, and a layer with none gives
            // one.
            mRow = mData.NewRow();
            mData.Rows.Add(mRow);
            return mData;
        }
        /// <summary>
        /// 获取图层要素FeatureCursor
        /// </summary>
        /// <param name="mapControl">MapControl</param>
        /// <param name="varIndex">图层下标</param>
        /// <returns>FeatureCursor</returns>
        public static IFeatureCursor GetFeatureCursor(MapControl mapControl, int varIndex, string condition)
        {
            // The casts expect the layer at varIndex to be a feature layer over a feature class;
            // condition is used as the where clause exactly as given.
            IFeatureLayer mLayer = (IFeatureLayer)mapControl.Map.GetLayer(varIndex);
            IFeatureClass mFeatureclass = (IFeatureClass)mLayer.Class;
            IQueryFilter mQueryFilter = new QueryFilterClass();
            mQueryFilter.WhereClause = new StringBuilder(condition);
            // The cursor is returned unread; callers advance it with Next until it returns null,
            // as GetLayerData does.
            return mFeatureclass.Search(mQueryFilter);
        }

        public static DialogResult YesNo(string mess, string caption, MessageBoxButtons btn)
        {
            // Shows a question icon with the first button as the default, so pressing Enter picks
            // it (Yes for MessageBoxButtons.YesNo).
            return MessageBox.Show(mess, caption, btn, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// 获取应用程序所在路径
        /// </summary>
        /// <returns></returns>
        public static string GetAppPath()
        {
            // Forward slashes become backslashes so the cut below finds the last separator;
            // C:/App/Collect.exe becomes C:\App\Collect.exe, and then C:\App is returned.
            string appPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Replace('/', '\\');
            appPath = appPath.Substring(0, appPath.LastIndexOf("\\"));
            return appPath;
        }

        /// <summary>
        /// Treats the file as a persistent counter whose first line holds the last issued id, and
        /// returns the next one while writing it back.
        /// </summary>
        public static long GetMaxId(string varPathName)
        {
            long outid = 0;
            if (File.Exists(varPathName))
            {
                // Opened read-only with FileShare.ReadWrite, so the read is not blocked by another
                // handle that has the file open for writing.
                FileStream myFs = new FileStream(varPathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                StreamReader myR = new StreamReader(myFs, System.Text.Encoding.Default);
                string mytemp;
                if ((mytemp = myR.ReadLine()) != null)
                {

                    // The first line must parse as a long, or Convert.ToInt64 throws; a stored 41
                    // yields 42. An empty file leaves outid at 0.
                    outid = Convert.ToInt64(mytemp) + 1;
                }
                // The reader and its stream are closed before the same file is reopened for
                // writing.
                myR.Close();

                // With append set to false the whole file is replaced by the new id, so successive
                // calls return 42, then 43, and so on.
                StreamWriter sw = new StreamWriter(varPathName, false, System.Text.Encoding.Default);
                sw.Write(outid);
                sw.Close();
            }
            else
            {
                // With no file yet, 10 is written as the seed and 0 is returned, so the following
                // call returns 11.
                StreamWriter sw = new StreamWriter(varPathName, false, System.Text.Encoding.Default);
                sw.Write(10);
                sw.Close();
            }
            return outid;
        }
        /// <summary>
        /// 获取选中线图元素的范围
        /// </summary>
        /// <param name="lstFeature"></param>
        public static IEnvelope GetGeoLineCoor(List<IFeature> lstFeature)
        {
            // The bounds start at zero and stay there for an empty list, which gives a 0,0,0,0
            // envelope.
            double minx = 0;
            double miny = 0;
            double maxx = 0;
            double maxy = 0;
            IEnvelope pEnvelope = new EnvelopeClass();
            if (lstFeature.Count != 0)
            {
                for (int j = 0; j < lstFeature.Count; j++)
                {
                    // Every vertex of every feature counts, and each shape must be castable to a
                    // point collection.
                    IPointCollection pPointCol = (IPointCollection)lstFeature[j].Shape;
                    for (int i = 0; i <= pPointCol.PointCount - 1; i++)
                    {
                        // The first vertex of the first feature seeds all four bounds, and later
                        // ones only widen them; vertices (2,5), (7,1) and (4,9) give X 2..7 and Y
                        // 1..9.
                        if ((i == 0) && (j == 0))
                        {
                            minx = pPointCol.GetPoint(i).X;
                            maxx = pPointCol.GetPoint(i).X;
                            miny = pPointCol.GetPoint(i).Y;
                            maxy = pPointCol.GetPoint(i).Y;
                        }
                        else
                        {
                            minx = Math.Min(minx, pPointCol.GetPoint(i).X);
                            miny = Math.Min(miny, pPointCol.GetPoint(i).Y);
                            maxx = Math.Max(maxx, pPointCol.GetPoint(i).X);
                            maxy = Math.Max(maxy, pPointCol.GetPoint(i).Y);
                        }
                    }
                }
            }
            pEnvelope.MinX = minx;
            pEnvelope.MaxX = maxx;
            pEnvelope.MinY = miny;
            pEnvelope.MaxY = maxy;
            return pEnvelope;
        }

        /// <summary>
        /// 获取图层下标
        /// </summary>
        /// <param name="mapControl"></param>
        /// <param name="varName"></param>
        /// <returns></returns>
        public static int GetLayerIndex(MapControl mapControl, string varName)
        {
            int varIndex = -1;
            // Returns the first layer whose name matches with case-sensitive string equality, or
            // -1 if none does.
            for (int i = 0; i < mapControl.Map.LayerCount; i++)
            {
                if (varName == mapControl.Map.GetLayer(i).Name)
                {
                    varIndex = i;
                    break;
                }
            }
            return varIndex;
        }
        /// <summary>
        /// 获取选中面图元素的范围
        /// </summary>
        /// <param name="lstFeature"></param>
        /// <returns></returns>
        public static IEnvelope GetGeoPolygonCoor(List<IFeature> lstFeature)
        {
            double minx = 0;
            double miny = 0;
            double maxx = 0;
            double maxy = 0;
            IEnvelope pEnvelope = new EnvelopeClass();
            if (lstFeature.Count != 0)
            {
                for (int j = 0; j < lstFeature.Count; j++)
                {
                    IPolygon pPointCol = (IPolygon)lstFeature[j].Shape;
                    for (int i = 0; i <= pPointCol.PointCount - 1; i++)
                    {
                        // This is the same min/max scan as GetGeoLineCoor, run over the polygon's
                        // points, with each vertex fetched once into pPoint.
                        IPoint pPoint = pPointCol.GetPoint(i);
                        if ((i == 0) && (j == 0))
                        {
                            minx = pPoint.X;
                            maxx = pPoint.X;
                            miny = pPoint.Y;
                            maxy = pPoint.Y;
                        }
                        else
                        {
                            minx = Math.Min(minx, pPoint.X);
                            miny = Math.Min(miny, pPoint.Y);
                            maxx = Math.Max(maxx, pPoint.X);
                            maxy = Math.Max(maxy, pPoint.Y);
                        }
                    }
                }
            }
            pEnvelope.MinX = minx;
            pEnvelope.MaxX = maxx;
            pEnvelope.MinY = miny;
            pEnvelope.MaxY = maxy;
            return pEnvelope;
        }

        /// <summary>
        /// 清除自动生成的图层
        /// </summary>
        /// <param name="map"></param>
        /// <param name="layername">图层名</param>
        public static void ClearAutoLayer(Map map, string layername)
        {
            // The count is taken once and layers are visited from the last index down, so a
            // removal only shifts layers already checked; with three layers the indices 2, 1, 0
            // are visited. Every layer with that name is removed, not just the first.
            int count = map.LayerCount;
            for (int i = 0; i < count; i++)
            {
                string ln = map.GetLayer(count - i - 1).Name;
                if (ln == layername)
                {
                    map.RemoveAtLayer(count - i - 1);
                }
            }
        }

        /// <summary>
        /// 创建自动生成的点图层
        /// </summary>
        /// <param name="map"></param>
        /// <param name="iFeatureclass"></param>
        /// <param name="layername">图层名</param>
        public static void CreateAutoPointLayer(Map map, out IFeatureClass iFeatureclass, string layername)
        {
            IFeatureLayer iLay;
            // The field list No (int), Name (int) and Tel (50-character string) is built before
            // the memory feature class is created as a point class with SRID 10.
            List<MemoryFeatureClassField> lstmemoryFeatureField = new List<MemoryFeatureClassField>();
            //声明一个字段
            MemoryFeatureClassField memoryFeatureField;
            memoryFeatureField = new MemoryFeatureClassField();
            memoryFeatureField.FieldName = "No";
            memoryFeatureField.FieldType = MemoryFeatureClassFieldType.Int;
            memoryFeatureField.FieldLength = 4;
            memoryFeatureField.FieldDecimals = 0;
            lstmemoryFeatureField.Add(memoryFeatureField);
            memoryFeatureField = new MemoryFeatureClassField();
            memoryFeatureField.FieldName = "Name";
            memoryFeatureField.FieldType = MemoryFeatureClassFieldType.Int;
            memoryFeatureField.FieldLength = 4;
            memoryFeatureField.FieldDecimals = 0;
            lstmemoryFeatureField.Add(memoryFeatureField);
            memoryFeatureField = new MemoryFeatureClassField();
            memoryFeatureField.FieldName = "Tel";
            memoryFeatureField.FieldType = MemoryFeatureClassFieldType.String;
            memoryFeatureField.FieldLength = 50;
            memoryFeatureField.FieldDecimals = 0;
            lstmemoryFeatureField.Add(memoryFeatureField);
            iFeatureclass = new MemoryFeatureClassClass(
                layername,        //内存图层的名称
                10,  //内存图层的SRID
                NorteZa.Geometry.GeometryType.Point, //内存图层的类型
                lstmemoryFeatureField      //内存图层字段的列表
                );
            // The layer is added to the map before its label field and render are set.
            iLay = new FeatureLayerClass(iFeatureclass);
            map.AddLayer(iLay);
            iLay.LableFieldIndex = 0;
            // Switches the layer to group rendering on the name field; the render is cast to the
            // group interface only after this call.
            iLay.Render.ToGroupRender("name");
            #region old
            IFeatureLayerGroupRender pFlgr = (IFeatureLayerGroupRender)iLay.Render;
            // Two group values, "1" and "2", each get a built-in point style picked by system
            // style number.
            pFlgr.AddGroupValue(new StringBuilder("1"));
            pFlgr.AddGroupValue(new StringBuilder("2"));
            pFlgr.GetPointStyle(new StringBuilder("1")).FromSystemStyle(107);
            pFlgr.GetPointStyle(new StringBuilder("2")).FromSystemStyle(106);
            #endregion
        }
        /// <summary>
        /// 创建自动生成的线图层
        /// </summary>
        /// <param name="map"></param>
        /// <param name="iFeatureclass"></param>
        /// <param name="layername">图层名</param>
        public static void CreateAutoLineLayer(Map map, out IFeatureClass iFeatureclass, string layername)
        {
            IFeatureLayer iLay;
            List<MemoryFeatureClassField> lstmemoryFeatureField = new List<MemoryFeatureClassField>();
            //声明一个字段
            MemoryFeatureClassField memoryFeatureField;
            // The fields are id (int) and name (50-character string), with polyline geometry and
            // the same SRID 10 as the point layer.
            memoryFeatureField = new MemoryFeatureClassField();
            memoryFeatureField.FieldName = "id";
            memoryFeatureField.FieldType = MemoryFeatureClassFieldType.Int;
            memoryFeatureField.FieldLength = 4;
            memoryFeatureField.FieldDecimals = 0;
            lstmemoryFeatureField.Add(memoryFeatureField);
            memoryFeatureField = new MemoryFeatureClassField();
            memoryFeatureField.FieldName = "name";
            memoryFeatureField.FieldType = MemoryFeatureClassFieldType.String;
            memoryFeatureField.FieldLength = 50;
            memoryFeatureField.FieldDecimals = 0;
            lstmemoryFeatureField.Add(memoryFeatureField);
            iFeatureclass = new MemoryFeatureClassClass(
                layername,        //内存图层的名称
                10,  //内存图层的SRID
                NorteZa.Geometry.GeometryType.Polyline, //内存图层的类型
                lstmemoryFeatureField      //内存图层字段的列表
                );
            iLay = new FeatureLayerClass(iFeatureclass);
            map.AddLayer(iLay);
            // The layer's render is used as a simple render; line symbol 0 gets a salmon colour
            // and a width of 2.
            IFeatureLayerSimpleRender pFlsr = (IFeatureLayerSimpleRender)iLay.Render;
            pFlsr.PolylineStyle.SetLineSymbolColor(0, Color.Salmon);
            pFlsr.PolylineStyle.SetLineSymbolWidth(0, 2);
        }
        /// <summary>
        /// 判断点是否在地图范围内
        /// </summary>
        /// <param name="map"></param>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        public static bool IsInMapExtent(Map map, IPoint pPoint)
        {
            bool inside = false;
            // The bounds are inclusive, so a point on the edge counts as inside; with an extent of
            // 0..100 by 0..50, the point (100,50) returns true.
            if (pPoint.X >= map.Envelope.MinX && pPoint.X <= map.Envelope.MaxX && pPoint.Y >= map.Envelope.MinY && pPoint.Y <= map.Envelope.MaxY)
            {
                inside = true;
            }
            return inside;
        }
        /// <summary>
        /// 获取图层字段数据
        /// </summary>
        /// <param name="map"></param>
        /// <param name="varIndex"></param>
        /// <param name="colMesName"></param>
        /// <returns></returns>
        public static DataTable GetLayerColData(MapControl map, int varIndex, string colMesName)
        {
            DataTable mData = new DataTable();
            string varField;
            DataRow mRow;
            int dex = 0;
            IFeatureLayer pLayer = (IFeatureLayer)map.Map.GetLayer(varIndex);
            IFeatureClass mFeatureclass = (IFeatureClass)pLayer.Class;
            for (int i = 0; i < mFeatureclass.Fields.FieldCount; i++)
            {
                varField = (mFeatureclass.Fields.GetField(i)).Name;
                // The match ignores case. If no field matches, the table has no column and dex
                // stays 0.
                if (colMesName.ToUpper() == varField.ToUpper())
                {
                    mData.Columns.Add(varField);
                    dex = i;
                }
            }
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = new StringBuilder("");
            IFeatureCursor iCursor = mFeatureclass.Search(pQueryFilter);
            IFeature Cfeature = iCursor.Next();
            while (Cfeature != null)
            {
                mRow = mData.NewRow();
                // Only the chosen field's value is copied, one row per feature; unlike
                // GetLayerData, no blank row is appended.
                mRow[0] = Cfeature.GetValue(dex);
                mData.Rows.Add(mRow);
                Cfeature = iCursor.Next();
            }
            return mData;
        }

        /// <summary>
        /// 获取选中点图层的范围
        /// </summary>
        /// <param name="lstFeature"></param>
        /// <returns></returns>
        public static IEnvelope GetGeoPointCoor(List<IFeature> lstFeature)
        {
            double minx = 0;
            double miny = 0;
            double maxx = 0;
            double maxy = 0;
            IEnvelope pEnvelope = new EnvelopeClass();
            // Each shape must be a point. The first feature seeds the bounds and later ones widen
            // them; an empty list yields a 0,0,0,0 envelope.
            for (int i = 0; i < lstFeature.Count; i++)
            {
                if (i == 0)
                {
                    minx = ((IPoint)lstFeature[i].Shape).X;
                    miny = ((IPoint)lstFeature[i].Shape).Y;
                    maxx = ((IPoint)lstFeature[i].Shape).X;
                    maxy = ((IPoint)lstFeature[i].Shape).Y;
                }
                else
                {
                    minx = Math.Min(minx, ((IPoint)lstFeature[i].Shape).X);
                    miny = Math.Min(miny, ((IPoint)lstFeature[i].Shape).Y);
                    maxx = Math.Max(maxx, ((IPoint)lstFeature[i].Shape).X);
                    maxy = Math.Max(maxy, ((IPoint)lstFeature[i].Shape).Y);
                }
            }
            pEnvelope.MinX = minx;
            pEnvelope.MinY = miny;
            pEnvelope.MaxX = maxx;
            pEnvelope.MaxY = maxy;
            return pEnvelope;
        }

        /// <summary>
        /// These are shared destination values: a flag, a point and a name, which default to false,
        /// a new point and an empty string. Nothing in this class reads or writes them.
        /// </summary>
        public static bool destHave = false;
        public static IPoint destPoint = new PointClass();
        public static string destName = "";
    }
}
