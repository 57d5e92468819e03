/*
 * Lists the features of one map layer in a grid and lets the user locate, delete, collect and save
 * line features of that layer. The constructor fills _mDataT from Commonality.GetLayerData and
 * binds it to the grid. Collect installs a ToolDrawTempPolyline built with this form, hides the
 * form, and records in _varPointId which stored feature, if any, the current row names. Save then
 * writes pPointCollection, which is set from outside this class, either as a new feature or onto
 * that stored feature.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NorteZa.MapControls.Tools;
using NorteZa.MapControls;
using NorteZa.Carto;
using NorteZa.Geometry;
using Collect.Cls;
using Collect.Tool;

namespace Collect
{
    /// <summary>
    /// 用于绘制线
    /// </summary>
    public partial class FrmDrawLine : Form
    {
        IFeatureLayer pFeatureLayer;
        IFeatureClass pFeatureClass;
        IFeatureCursor pFeatureCursor;
        IFeature pFeature;
        MapControl mapControl;
        int _mLayerIndex;
        /// <summary>
        /// -1 means the next save creates a new feature; any other value is the Id of the stored
        /// feature that save overwrites. It is set by btnCollect_Click and reset to -1 after a new
        /// feature is saved.
        /// </summary>
        long _varPointId = -1;
        FrmMain _mfrmMain;
        DataRow _mDataR;
        DataTable _mDataT = new DataTable();
        /// <summary>
        /// Shape to be saved; btnSave_Click does nothing while this is null.
        /// </summary>
        public IPointCollection pPointCollection = null;

        public FrmDrawLine(MapControl pmapControl, FrmMain mfrmMain, int layerindex)
        {
            InitializeComponent();
            mapControl = pmapControl;
            // Every lookup, create and delete on this form goes to the layer at this index.
            _mLayerIndex = layerindex;
            _mfrmMain = mfrmMain;
            if (mapControl.Map == null)
            {
                MessageBox.Show("请添加地图信息！");
                // Closed once shown: closing in the constructor would dispose the form before the
                // caller's Show. Returning skips the layer loading below, which needs a map.
                this.Shown += delegate { this.Close(); };
                return;
            }
            _mDataT = Commonality.GetLayerData(mapControl, _mLayerIndex);
            // Columns 0 and 1 are renamed, so the layer data needs at least two columns; the
            // handlers below read the Id from column 0.
            _mDataT.Columns[0].ColumnName = "Id";
            _mDataT.Columns[1].ColumnName = "名称";
            this.dataGrd.DataSource = _mDataT;
            // Set once the form loads: Mono's grid takes a current row only then.
            this.Load += delegate { this.dataGrd.CurrentRowIndex = ((DataTable)this.dataGrd.DataSource).Rows.Count - 1; };
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A DBNull Id in column 0 marks a row with no stored feature, such as the empty row,
            // so nothing is located.
            if (dataGrd[this.dataGrd.CurrentCell.RowNumber, 0] != DBNull.Value)
            {
                this.Hide();
                // The cell is parsed to a long before the filter text is built, so a non-numeric
                // cell throws here instead of reaching the where clause.
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + Convert.ToInt64(dataGrd[this.dataGrd.CurrentCell.RowNumber, 0].ToString()));
                pFeature = pFeatureCursor.Next();
                if (pFeature != null)
                {
                    List<IFeature> vntList = new List<IFeature>();
                    vntList.Add(pFeature);
                    mapControl.Map.Envelope = Commonality.GetGeoLineCoor(vntList);
                    mapControl.MapRefresh();
                    mapControl.Flash(pFeature.Shape, Color.Blue, 5, 500);
                }
            }
            else
            {
                MessageBox.Show("请选择定位数据！", this.Text);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dataGrd[this.dataGrd.CurrentCell.RowNumber, 0] != DBNull.Value)
            {
                pFeatureLayer = (IFeatureLayer)mapControl.Map.GetLayer(_mLayerIndex);
                pFeatureClass = (IFeatureClass)pFeatureLayer.Class;
                IQueryFilter pQueryF = new QueryFilterClass();
                pQueryF.WhereClause = new StringBuilder("Id = " + Convert.ToInt64(dataGrd[this.dataGrd.CurrentCell.RowNumber, 0].ToString()));
                IFeatureCursor pCursor = pFeatureClass.Search(pQueryF);
                pFeature = pCursor.Next();
                if (pFeature != null)
                {
                    pFeatureClass.DeleteFeature(pFeature);
                    // The grid cell is read again before RemoveRec changes the table, so it still
                    // holds the deleted feature's Id.
                    Commonality.RemoveRec(dataGrd[this.dataGrd.CurrentCell.RowNumber, 0].ToString(), 0, _mDataT);
                    mapControl.MapRefresh();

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

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (pPointCollection != null)
            {
                if (_varPointId == -1)
                {
                    // A new feature takes its Id from Commonality.GetMaxId on File\MaxId.txt under
                    // the application path; field 0 gets that Id and field 1 the name.
                    string strFileName = Commonality.GetAppPath() + "\\File\\MaxId.txt";
                    long varPointId = Commonality.GetMaxId(strFileName);
                    pFeatureLayer = (IFeatureLayer)mapControl.Map.GetLayer(_mLayerIndex);
                    pFeatureClass = (IFeatureClass)pFeatureLayer.Class;
                    IFeature pFeatureTemp = pFeatureClass.CreateFeature();
                    pFeatureTemp.Shape = pPointCollection;
                    pFeatureTemp.SetValue(0, varPointId);
                    pFeatureTemp.SetValue(1, this.txtName.Text);
                    pFeatureTemp.Save();
                    // The last table row is treated as an empty placeholder: it is removed, the
                    // saved row is added, and a new empty row follows. With 3 features plus the
                    // blank row (Count 4), RemoveAt(3) leaves 3 rows, and Count ends at 5 with the
                    // blank row last.
                    _mDataT.Rows.RemoveAt(_mDataT.Rows.Count - 1);
                    _mDataR = _mDataT.NewRow();
                    _mDataR[0] = varPointId.ToString();
                    _mDataR[1] = this.txtName.Text;
                    _mDataT.Rows.Add(_mDataR);
                    _mDataR = _mDataT.NewRow();
                    _mDataT.Rows.Add(_mDataR);
                    DialogResult pDialogResult = Commonality.YesNo("保存成功，是否继续？", this.Text, MessageBoxButtons.YesNo);
                    // Yes starts the next line at once by installing a fresh polyline tool and
                    // hiding the form; No leaves the form shown with ToolPan as the map tool.
                    if (pDialogResult == DialogResult.Yes)
                    {
                        _varPointId = -1;
                        this.txtName.Text = "线数据";
                        ITool pT = new ToolDrawTempPolyline(_mfrmMain, this, mapControl);
                        pT.OnCreate(mapControl);
                        mapControl.CurTool = pT;
                        this.Hide();
                    }
                    else
                    {
                        ITool pT = new ToolPan();
                        pT.OnCreate(mapControl);
                        mapControl.CurTool = pT;
                    }

                }
                else
                {
                    pFeatureLayer = (IFeatureLayer)mapControl.Map.GetLayer(_mLayerIndex);
                    pFeatureClass = (IFeatureClass)pFeatureLayer.Class;
                    pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + _varPointId);
                    pFeature = pFeatureCursor.Next();
                    // If the stored feature is gone, nothing is written and the grid keeps its old
                    // name.
                    if (pFeature == null)
                    {
                        MessageBox.Show("地图上没有该数据图元！", this.Text);
                        return;
                    }
                    pFeature.Shape = pPointCollection;
                    pFeature.SetValue(1, this.txtName.Text);
                    pFeature.Save();
                    // Stopping at Count - 2 skips the final placeholder row; every row whose Id
                    // matches gets the new name.
                    for (int i = 0; i <= _mDataT.Rows.Count - 2; i++)
                    {
                        if (_mDataT.Rows[i][0].ToString() == _varPointId.ToString())
                        {
                            _mDataT.Rows[i][1] = this.txtName.Text;
                        }
                    }
                }
            }
        }

        private void btnCollect_Click(object sender, EventArgs e)
        {
            // The drawing tool is installed before the row check, so drawing starts whether the
            // row is new or stored.
            ITool pT = new ToolDrawTempPolyline(_mfrmMain, this, mapControl);
            pT.OnCreate(mapControl);
            mapControl.CurTool = pT;
            if (dataGrd[this.dataGrd.CurrentCell.RowNumber, 0] != DBNull.Value)
            {
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + Convert.ToInt64(dataGrd[this.dataGrd.CurrentCell.RowNumber, 0].ToString()));
                pFeature = pFeatureCursor.Next();
            }
            else
            {
                pFeature = null;
            }
            // A row with a stored feature is edited by the next save; any other row makes a new one.
            _varPointId = pFeature != null ? Convert.ToInt64(dataGrd[this.dataGrd.CurrentCell.RowNumber, 0].ToString()) : -1;
            if (pFeature != null)
            {
                System.Windows.Forms.DialogResult r = Commonality.YesNo("该数据已定位过，是否寻址？", this.Text, MessageBoxButtons.YesNo);

                if (r == DialogResult.Yes)
                {
                    List<IFeature> vntList = new List<IFeature>();
                    vntList.Add(pFeature);
                    mapControl.Map.Envelope = Commonality.GetGeoLineCoor(vntList);
                    mapControl.MapRefresh();
                    mapControl.Flash(pFeature.Shape, Color.Blue, 5, 500);
                }
            }
            // The form hides in every case, leaving the map with the drawing tool in use.
            this.Hide();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // ToolPan replaces the drawing tool, which holds this form, before the form closes.
            ITool pT = new ToolPan();
            pT.OnCreate(mapControl);
            mapControl.CurTool = pT;
            mapControl.MapRefresh();
            this.Close();
        }
    }
}
