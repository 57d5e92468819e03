/*
 * Shows the features of one map layer in a grid and lets the user locate, delete, draw and save
 * polygons for them. The constructor loads the grid's table from the layer; its trailing blank row
 * stands for "new feature". Collect installs a polygon drawing tool, records in _varPointId
 * whether the next save creates or updates, and hides the form so the map can be drawn on. Save
 * reads the public pPolygon, which nothing in this form assigns, writes it to the layer, and
 * mirrors the change in the table. Exit restores the pan tool and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;
using Collect.Cls;
using Collect.Tool;

namespace Collect
{
    public class FrmDrawPolygon : Form
    {
        #region VarDeclare

        private IContainer components = null;
        private MainMenu mainMenu1;
        private DataGrid dataGrd;
        private Button btnCollect;
        private TextBox txtName;
        private Label label1;
        private Button btnSave;
        private Button btnExit;
        private Button btnQuery;
        private Button btnDelete;

        /// <summary>
        /// Assigned only in btnCollect_Click from the selected row's Id cell, and reset to -1 when
        /// the user chooses to continue after saving a new feature.
        /// </summary>
        private long _varPointId = -1;

        private IFeatureLayer pFeatureLayer;
        private IFeatureClass pFeatureClass;
        private IFeatureCursor pFeatureCursor;
        private IFeature pFeature;
        private MapControl mapControl;

        public IPolygon pPolygon;

        /// <summary>
        /// Position of the edited layer in the map; every lookup, create and delete goes through
        /// this index.
        /// </summary>
        private int _mLayerIndex;

        /// <summary>
        /// Backs the grid: column 0 holds the Id and column 1 the name, and the last row is kept
        /// blank as the "new" entry.
        /// </summary>
        private DataTable _mDataT = new DataTable();
        private FrmMain _mfrmMain;
        private DataRow _mDataR;

        #endregion

        #region FrmDrawPolygon()

        public FrmDrawPolygon(MapControl pmapControl, FrmMain mfrmMain ,int layerindex)
        {
            InitializeComponent();

            mapControl = pmapControl;

            _mLayerIndex = layerindex;
            _mfrmMain = mfrmMain;

            // Without a map there is no layer to read, so the form closes, once shown, without
            // loading the table; closing here would dispose it before the caller's Show.
            if (mapControl.Map == null)
            {
                MessageBox.Show("请添加地图信息！");
                this.Shown += delegate { this.Close(); };
                return;
            }

            // Assumes the layer data has at least two columns, since the next two lines rename
            // columns 0 and 1.
            _mDataT = Commonality.GetLayerData(mapControl, this._mLayerIndex);
            _mDataT.Columns[0].ColumnName = "Id";
            _mDataT.Columns[1].ColumnName = "名称";

            dataGrd.DataSource = _mDataT;
            // Selects the trailing blank row, whose Id cell is DBNull, so Collect starts a new
            // polygon rather than looking one up. Set once the form loads: Mono's grid takes a
            // current row only then.
            this.Load += delegate { dataGrd.CurrentRowIndex = ((DataTable)dataGrd.DataSource).Rows.Count - 1; };
        }

        #endregion

        #region Dispose()

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent()

        /// <summary>
        /// Lays out the name box above the grid and the five buttons in a row beneath it: Collect,
        /// Save, Delete, Query, Exit.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.dataGrd = new DataGrid();
            this.btnCollect = new Button();
            this.txtName = new TextBox();
            this.label1 = new Label();
            this.btnSave = new Button();
            this.btnExit = new Button();
            this.btnQuery = new Button();
            this.btnDelete = new Button();
            this.SuspendLayout();
            // 
            // dataGrd
            // 
            this.dataGrd.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrd.Location = new System.Drawing.Point(9, 30);
            this.dataGrd.Name = "dataGrd";
            this.dataGrd.Size = new System.Drawing.Size(223, 213);
            this.dataGrd.TabIndex = 38;
            // 
            // btnCollect
            // 
            this.btnCollect.Location = new System.Drawing.Point(42, 246);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new System.Drawing.Size(38, 20);
            this.btnCollect.TabIndex = 33;
            this.btnCollect.Text = "采集";
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(52, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(180, 21);
            this.txtName.TabIndex = 32;
            this.txtName.Text = "面数据";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 20);
            this.label1.Text = "名称";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(80, 246);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(38, 20);
            this.btnSave.TabIndex = 34;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(194, 246);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(35, 20);
            this.btnExit.TabIndex = 37;
            this.btnExit.Text = "返回";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(156, 246);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(38, 20);
            this.btnQuery.TabIndex = 36;
            this.btnQuery.Text = "寻址";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(118, 246);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(38, 20);
            this.btnDelete.TabIndex = 35;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // FrmDrawPolygon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.dataGrd);
            this.Controls.Add(this.btnCollect);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnDelete);
            this.Menu = this.mainMenu1;
            this.Name = "FrmDrawPolygon";
            this.Text = "绘制面";
            this.ResumeLayout(false);
        }
        #endregion

        #region 查询面
        /// <summary>
        /// 根据Id查询面，并定位到地图上
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Column 0 of the current row is DBNull only on the blank or an unfilled row, so those
            // rows cannot be located.
            if (dataGrd[dataGrd.CurrentCell.RowNumber, 0] != System.DBNull.Value)
            {
                // Hidden before zooming so the map is visible; the Id text becomes a where clause
                // such as "Id = 42".
                this.Hide();
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()));

                pFeature = pFeatureCursor.Next();
                if (pFeature != null)
                {
                    List<IFeature> pFeaList = new List<IFeature>();
                    pFeaList.Add(pFeature);
                    // The view's envelope is taken from a one-item list holding the found feature,
                    // then the map is redrawn and the shape flashed in blue.
                    mapControl.Map.Envelope = Commonality.GetGeoPolygonCoor(pFeaList);
                    mapControl.MapRefresh();
                    mapControl.Flash(pFeature.Shape, System.Drawing.Color.Blue, 5, 500);
                }
            }
            else
            {
                MessageBox.Show("请选择定位数据！", this.Text);
            }
        }
        #endregion

        #region 删除面

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dataGrd[dataGrd.CurrentCell.RowNumber, 0] != System.DBNull.Value)
            {
                // Searches the layer's feature class directly with a query filter, rather than
                // through Commonality.GetFeatureCursor as the other handlers do.
                pFeatureLayer = mapControl.Map.GetLayer(_mLayerIndex) as IFeatureLayer;
                pFeatureClass = pFeatureLayer.Class as IFeatureClass;

                IQueryFilter pQueryFilter = new QueryFilterClass();
                pQueryFilter.WhereClause = new StringBuilder("Id = " + Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()));
                IFeatureCursor pFCursor = pFeatureClass.Search(pQueryFilter);

                pFeature = pFCursor.Next();
                if (pFeature != null)
                {
                    // The map feature is deleted first, then Commonality.RemoveRec is given the Id
                    // text, column 0 and the table so the grid follows.
                    pFeatureClass.DeleteFeature(pFeature);
                    Commonality.RemoveRec(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString(), 0, _mDataT);
                }
                else
                {
                    // The row exists in the grid but its feature is gone from the layer; the table
                    // is left unchanged.
                    MessageBox.Show("地图上没有该数据图元！", this.Text);
                }

            }
            else
            {
                MessageBox.Show("请选择待删除数据！", this.Text);
            }
        }
        #endregion

        #region 保存面

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (pPolygon != null)
            {
                // -1 means a new feature that gets a fresh id. Any other value updates the feature
                // with that id, chosen in the grid when collecting began.
                if (_varPointId == -1)
                {
                    // The new Id comes from Commonality.GetMaxId, reading a file under the
                    // application's File folder.
                    string sMaxIdPath = Commonality.GetAppPath()+"\\File\\MaxId.txt";
                    long _EventId;
                    _EventId = Commonality.GetMaxId(sMaxIdPath);          

                    pFeatureLayer = mapControl.Map.GetLayer(this._mLayerIndex) as IFeatureLayer;
                    pFeatureClass = pFeatureLayer.Class as IFeatureClass;
                    IFeature pEvent = pFeatureClass.CreateFeature();
                    pEvent.Shape = pPolygon;
                    pEvent.SetValue(0, _EventId);
                    pEvent.SetValue(1, this.txtName.Text);
                    pEvent.Save();

                    // Removes the blank last row so the new row lands before it, then adds a fresh
                    // blank row. With 3 data rows and the blank (4 rows), index 3 is removed, the
                    // new row takes index 3 and the blank row takes index 4.
                    _mDataT.Rows.RemoveAt(_mDataT.Rows.Count - 1);

                    _mDataR = _mDataT.NewRow();
                    _mDataR[0] = _EventId.ToString();
                    _mDataR[1] = this.txtName.Text;

                    _mDataT.Rows.Add(_mDataR);
                    _mDataR = _mDataT.NewRow();
                    _mDataT.Rows.Add(_mDataR);
                    // Yes resets the name, installs a new drawing tool and hides the form to draw
                    // another polygon. No switches the map to panning and leaves the form shown.
                    DialogResult YesOrNo = Commonality.YesNo("保存成功，是否继续？", this.Text, MessageBoxButtons.YesNo);
                    if (YesOrNo == DialogResult.Yes)
                    {
                        _varPointId = -1;
                        this.txtName.Text = "面数据";
                        ITool pTool =new ToolDrawTempPolygon(this._mfrmMain, this, mapControl);
                        pTool.OnCreate(mapControl);
                        mapControl.CurTool = pTool;
                        this.Hide();
                    }
                    else
                    {
                        ITool pTool = new ToolPan();
                        pTool.OnCreate(mapControl);
                        mapControl.CurTool = pTool;
                    }
                }
                else
                {
                    // Update path: only the shape and the column 1 name change, and the feature
                    // keeps its Id.
                    pFeatureLayer = mapControl.Map.GetLayer(this._mLayerIndex) as IFeatureLayer;
                    pFeatureClass = pFeatureLayer.Class as IFeatureClass;
                    pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + _varPointId);
                    pFeature = pFeatureCursor.Next();
                    if (pFeature == null)
                    {
                        MessageBox.Show("地图上没有该数据图元！", this.Text);
                        return;
                    }
                    pFeature.Shape = pPolygon;
                    pFeature.SetValue(1, this.txtName.Text);
                    pFeature.Save();

                    // Stops at Count - 2 to skip the trailing blank row, and renames every row
                    // whose Id text matches.
                    for (int i = 0; i <= _mDataT.Rows.Count - 2; i++)
                    {
                        if (_mDataT.Rows[i][0].ToString() == _varPointId.ToString())
                        {
                            _mDataT.Rows[i][1] = txtName.Text;
                        }
                    }
                }
            }
        }

        #endregion

        #region 采集

        private void btnCollect_Click(object sender, EventArgs e)
        {
            // The drawing tool is installed before the row is checked, so drawing starts whether
            // the row is new or existing.
            ITool pTool = new ToolDrawTempPolygon(_mfrmMain, this, mapControl);
            pTool.OnCreate(mapControl);
            mapControl.CurTool = pTool;
            if (dataGrd[dataGrd.CurrentCell.RowNumber, 0] != System.DBNull.Value)
            {
                // Looks up the selected row's feature; if none is found, _varPointId below becomes
                // -1 and the save will create a new feature.
                pFeatureCursor = Commonality.GetFeatureCursor(mapControl, _mLayerIndex, "Id = " + Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()));
                pFeature = pFeatureCursor.Next();
            }
            else
            {
                pFeature = null;
            }
            // A row with a stored feature is edited by the next save; any other row makes a new one.
            _varPointId = pFeature != null ? Convert.ToInt64(dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString()) : -1;
            if (pFeature != null)
            {
                // Offers to zoom to and flash the existing feature before redrawing it.
                DialogResult YesOrNo = Commonality.YesNo("该数据已定位过，是否寻址？", this.Text, MessageBoxButtons.YesNo);
                if (YesOrNo == DialogResult.Yes)
                {
                    List<IFeature> pFeaList = new List<IFeature>();
                    pFeaList.Add(pFeature);
                    mapControl.Map.Envelope = Commonality.GetGeoPolygonCoor(pFeaList);
                    mapControl.MapRefresh();
                    mapControl.Flash(pFeature.Shape, System.Drawing.Color.Blue, 5, 500);
                }
            }
            // Hidden in every case so the map is free for drawing.
            this.Hide();
        }

        #endregion

        #region btnExit

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Puts the pan tool back in place of any drawing tool left active, and refreshes the
            // map before the form closes.
            ITool pTool = new ToolPan();
            pTool.OnCreate(mapControl);
            mapControl.CurTool = pTool;
            mapControl.MapRefresh();
            this.Close();
        }

        #endregion
    }
}
