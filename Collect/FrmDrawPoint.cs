/*
 * Lists the point features of one map layer in a grid and lets the user locate, delete, collect
 * and save them. Collect installs ToolDrawTempPoint with this form, hides the form and sets
 * _varPointId from the current row. Save then either creates a feature with a new Id from GetMaxId
 * or updates the feature with that Id, using the cx and cy coordinates and the name box. The same
 * handlers keep the grid's DataTable in step with the layer: Id in column 0, name in column 1 and
 * an empty last row. Returning restores the pan tool and closes the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;
using Collect.Cls;
using Collect.Tool;
using System.Data;
using Collect.Properties;


namespace Collect
{
    public partial class FrmDrawPoint : FrmBase
    {
        private IFeatureLayer pFeatureLayer;
        private IFeatureClass pFeatureClass;
        private IFeatureCursor pFeatureCursor;
        private IFeature pFeature;
        /// <summary>
        /// -1 means the next save creates a new feature; any other value is the Id of the stored
        /// feature the next save edits. Only btnCollect_Click and a continued save set it.
        /// </summary>
        private long _varPointId = -1;
        private MapControl mapControl;
        /// <summary>
        /// Index into mapControl.Map's layers, used by every query, create and delete in this form.
        /// </summary>
        private int _mLayerIndex;
        private FrmMain _mfrmMain;
        private DataTable _mDataT = new DataTable();
        private DataRow _mDataR;
        /// <summary>
        /// Builds the point list for layer _mLayerIndex. With no map loaded it shows a message and
        /// closes as soon as it is shown, leaving the grid empty.
        /// </summary>
        public FrmDrawPoint(MapControl pmapControl,FrmMain mfrmMain,int layerindex)
        {
            InitializeComponent();
            this.mapControl = pmapControl;
            this._mLayerIndex = layerindex;
            this._mfrmMain= mfrmMain;
            if (mapControl.Map == null)
            {
                MessageBox.Show("请添加地图信息！");
                // Closed once shown: closing in the constructor would dispose the form before the
                // caller's Show.
                this.Shown += delegate { this.Close(); };
            }
            else
            {
                //查询现有属性数据
                _mDataT = Commonality.GetLayerData(mapControl, _mLayerIndex);

                //设置字段名称
                _mDataT.Columns[0].ColumnName = "Id";
                // Requires GetLayerData to return at least two columns; the new names become the
                // grid's column headings.
                _mDataT.Columns[1].ColumnName = "名称";
                dataGrd.DataSource = _mDataT;
                // Selects the last row, which the save step keeps as an empty placeholder for a
                // new point, once the form loads (Mono's grid takes a current row only then).
                if (_mDataT.Rows.Count > 0)
                    this.Load += delegate { dataGrd.CurrentRowIndex = ((DataTable)dataGrd.DataSource).Rows.Count - 1; };
            }
        }
        //寻址
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Column 0 of the current row holds the Id; DBNull, as on the empty last row, means
            // there is nothing to locate. For Id 42 the filter becomes "Id = 42".
            if (dataGrd[dataGrd.CurrentCell.RowNumber, 0] != DBNull.Value)
            {
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()));
                pFeature = pFeatureCursor.Next();
                if (pFeature != null)
                {
                    mapControl.Map.CenterAt = (IPoint)pFeature.Shape;
                    mapControl.MapRefresh();
                    mapControl.Flash((pFeature.Shape), Color.Blue, 5, 500);
                }
                // Hidden so the map is visible; after the warning the form stays for a choice.
                this.Hide();
            }
            else
            {
                MessageBox.Show("请选择定位数据！", this.Text);
            }
        }
        //删除
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dataGrd[dataGrd.CurrentCell.RowNumber, 0] != DBNull.Value)
            {
                pFeatureLayer = (IFeatureLayer)mapControl.Map.GetLayer(_mLayerIndex);
                pFeatureClass = (IFeatureClass)pFeatureLayer.Class;
                IQueryFilter pQueryFilter = new QueryFilterClass();
                pQueryFilter.WhereClause = new StringBuilder("Id = " + Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()));
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(pQueryFilter);
                pFeature = pFeatureCursor.Next();
                if (pFeature != null)
                {
                    // The feature is deleted from the layer before the grid row is dropped, and
                    // only when the search found it.
                    pFeatureClass.DeleteFeature(pFeature);
                    Commonality.RemoveRec(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString(), 0, _mDataT);
                }
                else
                {
                    MessageBox.Show("地图上没有该数据图元！", this.Text);
                }
            }
            else
            {
                MessageBox.Show("请选择待删除数据！", this.Text);
            }
        }
        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_varPointId == -1)
            {
                //获取数据ID
                string sMaxIdPath = Commonality.GetAppPath() + "\\File\\MaxId.txt";
                // The new Id is read through the file in the File folder under the app path. The
                // same value goes into field 0 and into the grid, so later "Id = " searches find
                // it.
                Int64 pId = Commonality.GetMaxId(sMaxIdPath);

                IPoint pPoint = new PointClass();
                pPoint.X = cx;
                pPoint.Y = cy;
                pFeatureLayer = (IFeatureLayer)mapControl.Map.GetLayer(_mLayerIndex);
                pFeatureClass = (IFeatureClass)pFeatureLayer.Class;
                pFeature = pFeatureClass.CreateFeature();
                pFeature.Shape = pPoint;
                pFeature.SetValue(0, pId);
                pFeature.SetValue(1, txtName.Text);
                pFeature.Save();

                ////更新datagrd格点数据
                _mDataT.Rows.RemoveAt(_mDataT.Rows.Count - 1);
                _mDataR = _mDataT.NewRow();
                _mDataR[0] = pId.ToString();
                _mDataR[1] = txtName.Text;
                _mDataT.Rows.Add(_mDataR);
                _mDataR = _mDataT.NewRow();
                _mDataT.Rows.Add(_mDataR);

                //继续绘制操做
                DialogResult pRes = Commonality.YesNo("保存成功，是否继续？", this.Text, MessageBoxButtons.YesNo);
                // Yes resets the edit Id and the name and reinstalls the point tool, so the next
                // tap starts a new point. No leaves the form shown with the pan tool.
                if (pRes == DialogResult.Yes)
                {
                    this._varPointId = -1;
                    txtName.Text = "点数据";
                    ITool pTool = new ToolDrawTempPoint(this);
                    pTool.OnCreate(mapControl);
                    mapControl.CurTool = pTool;
                    this.Hide();
                }
                else
                {
                    //切换到漫游工具
                    ITool pTool = new ToolPan();
                    pTool.OnCreate(mapControl);
                    mapControl.CurTool = pTool;
                }
            }
            else
            {
                IPoint pPoint = new PointClass();
                pPoint.X = cx;
                pPoint.Y = cy;
                pFeatureLayer = (IFeatureLayer)mapControl.Map.GetLayer(_mLayerIndex);
                pFeatureClass = (IFeatureClass)pFeatureLayer.Class;
                // The feature is found by _varPointId, not by the grid's current row, so moving
                // the selection after collecting does not change which feature is edited.
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + _varPointId);
                pFeature = pFeatureCursor.Next();
                if (pFeature == null)
                {
                    MessageBox.Show("地图上没有该数据图元！", this.Text);
                    return;
                }
                // The shape is replaced only when both coordinates are nonzero; with cx = 0, only
                // the name is saved and the old location is kept.
                if (cx != 0 && cy != 0)
                {
                    pFeature.Shape = pPoint;
                }
                pFeature.SetValue(1, txtName.Text);
                pFeature.Save();
                // Stops before the last row, the empty placeholder. Rows are matched by
                // _varPointId, the Id the feature was found by.
                for (int i = 0; i <= _mDataT.Rows.Count - 2; i++)
                {
                    if (_mDataT.Rows[i][0].ToString() == _varPointId.ToString())
                    {
                        _mDataT.Rows[i][1] = txtName.Text;
                    }

                }

            }
        }
        //采集
        private void btnCollect_Click(object sender, EventArgs e)
        {
            // The point tool is installed before the row is checked, so drawing is enabled whether
            // the row is new or stored.
            ITool pTool = new ToolDrawTempPoint(this);
            pTool.OnCreate(mapControl);
            mapControl.CurTool = pTool;

            // The empty last row gives DBNull, so pFeature is null and _varPointId becomes -1, and
            // the next save creates a feature.
            if (dataGrd[dataGrd.CurrentCell.RowNumber, 0] != DBNull.Value)
            {
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()));
                pFeature = pFeatureCursor.Next();
            }
            else
                pFeature = null;
            // A row with a stored feature is edited by the next save; any other row makes a new one.
            _varPointId = pFeature != null ? Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()) : -1;
            if (pFeature != null)
            {
                // For a stored feature the user may first center and flash it; either answer then
                // hides the form for drawing.
                DialogResult pRes = Commonality.YesNo("该数据已定位过，是否寻址？", this.Text, MessageBoxButtons.YesNo);
                if (pRes == DialogResult.Yes)
                {
                    mapControl.Map.CenterAt = (IPoint)pFeature.Shape;
                    mapControl.MapRefresh();
                    mapControl.Flash((pFeature.Shape), Color.Blue, 5, 500);
                }
            }
            this.Hide();
        }
        //返回
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Replaces the active drawing tool with the pan tool before closing, so map taps no
            // longer go to the point tool.
            ITool pTool = new ToolPan();
            pTool.OnCreate(mapControl);
            mapControl.CurTool = pTool;
            mapControl.MapRefresh();
            this.Close();
        }
    }
}
