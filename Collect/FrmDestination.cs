/*
 * Lists the names of the stations in the layer named by Commonality.strQueryLayerName. On 确定 it
 * writes the chosen station's point and name into Commonality's shared destination fields. The
 * constructor fills the grid once, and btnOk_Click reads whichever row is current when it is
 * pressed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using Collect.Cls;

namespace Collect
{
    /// <summary>
    /// 目的地：chooses a station of layer Commonality.strQueryLayerName as the navigation
    /// destination. Closing without 确定 leaves destHave, destPoint and destName as they were.
    /// </summary>
    public partial class FrmDestination : Form
    {
        private MapControl mapControl;
        private int _mLayerIndex;
        private DataTable _mDataT;

        public FrmDestination(MapControl pmapControl)
        {
            InitializeComponent();
            mapControl = pmapControl;
            _mLayerIndex = Commonality.GetLayerIndex(mapControl, Commonality.strQueryLayerName);
            _mDataT = Commonality.GetLayerColData(mapControl, _mLayerIndex, "Name");
            _mDataT.Columns[0].ColumnName = "名称";
            // Keeps the grid from offering an editable new row that the user could select.
            _mDataT.DefaultView.AllowNew = false;
            dataGrd.DataSource = _mDataT;
        }
        //确定
        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = dataGrd[dataGrd.CurrentCell.RowNumber, 0].ToString();
            IFeature pFeature = FrmSearch.StationsNamed(mapControl, _mLayerIndex, name)[0];
            Commonality.destPoint = (IPoint)pFeature.Shape;
            Commonality.destName = name;
            // Set after the point and the name, so it turns true only once both are written; if
            // the lookup or the cast throws, none of the three fields change.
            Commonality.destHave = true;
            this.Close();
        }
        //返回
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
