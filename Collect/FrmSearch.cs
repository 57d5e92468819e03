using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using Collect.Cls;

namespace Collect
{
    /// <summary>
    /// 查询：lists the stations of layer Commonality.strQueryLayerName by name and shows the chosen
    /// one on the map.
    /// </summary>
    public partial class FrmSearch : Form
    {
        private MapControl mapControl;
        private int _mLayerIndex;
        private DataTable _mDataT;

        public FrmSearch(MapControl pmapControl)
        {
            InitializeComponent();
            mapControl = pmapControl;
            _mLayerIndex = Commonality.GetLayerIndex(mapControl, Commonality.strQueryLayerName);
            _mDataT = Commonality.GetLayerColData(mapControl, _mLayerIndex, "Name");
            _mDataT.Columns[0].ColumnName = "名称";
            _mDataT.DefaultView.AllowNew = false;
            dataGrd.DataSource = _mDataT;
        }
        //寻址
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Hidden first so the map is in view while the stations flash.
            this.Hide();
            string name = dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString();
            List<IFeature> lstFeature = StationsNamed(mapControl, _mLayerIndex, name);
            mapControl.Map.CenterAt = Commonality.GetGeoPointCoor(lstFeature).CenterAt;
            mapControl.MapRefresh();
            mapControl.Flash(lstFeature, Color.Blue, 5, 500);
            this.Close();
        }
        /// <summary>
        /// Every station of that name, in cursor order, read through the cursor rather than a
        /// where clause.
        /// </summary>
        internal static List<IFeature> StationsNamed(MapControl mapControl, int layerIndex, string name)
        {
            List<IFeature> lstFeature = new List<IFeature>();
            IFeatureCursor pFeatureCursor = Commonality.GetFeatureCursor(mapControl, layerIndex, "");
            for (IFeature pFeature = pFeatureCursor.Next(); pFeature != null; pFeature = pFeatureCursor.Next())
            {
                if (pFeature.GetValue(1).ToString() == name)
                    lstFeature.Add(pFeature);
            }
            return lstFeature;
        }
        //返回
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
