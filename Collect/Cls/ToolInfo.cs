/*
 * Shows the first attribute value of a tapped map feature in a small panel over the main form. The
 * constructor builds the panel hidden. Each mouse down then builds a point filter at the tap and
 * searches the visible layer whose name equals Commonality.strQueryLayerName. It shows the panel
 * with field 0 of the first feature found, or hides the panel when nothing is hit. The close
 * button only hides the panel, so the same controls serve every tap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;
using Collect.Cls;



namespace Collect.Cls
{
    public class ToolInfo : ToolClass
    {
        internal Panel _panel;
        internal Button _btnOk;
        internal Button _btnCancel;
        internal TextBox _txtTitle;
        internal MapControl mapControl;
        private Point _startT = Point.Empty;
        /// <summary>
        /// The form the panel is added to; it must be set before CreateControl runs, which the
        /// constructor's order ensures.
        /// </summary>
        internal FrmMain _tempFrm;

        public ToolInfo(FrmMain mfrm,MapControl map)
        {
            _tempFrm = mfrm;
            mapControl = map;
            CreateControl();
        }
        private void CreateControl()
        {

            //设置panel
            _panel = new Panel();
            _btnCancel = new Button();
            _btnOk = new Button();
            _txtTitle = new TextBox();
            _panel.Width = 235;
            _panel.Height = 29;
            _panel.Location = new Point(3, 236);
            _panel.Visible = false;
            _tempFrm.Controls.Add(_panel);
            // Child index 0 puts the panel at the front of the form's z-order, so the form's other
            // controls do not cover it.
            _tempFrm.Controls.SetChildIndex(_panel, 0);

            _txtTitle.Text = "内容";
            _txtTitle.Location = new Point(4, 4);
            _txtTitle.Width = 146;
            _txtTitle.Height = 20;
            _panel.Controls.Add(_txtTitle);

            _btnCancel.Text = "关闭";
            _btnCancel.Location = new Point(193, 3);
            _btnCancel.Width = 36;
            _btnCancel.Height = 20;
            _btnCancel.Click += BtnCancelClick;
            _panel.Controls.Add(_btnCancel);
        }
        
        protected virtual void BtnCancelClick(object sender, EventArgs e)
        {
            _panel.Visible = false;
        }
        protected override void OnMouseDown(object sender, MouseEventArgs e)
        {
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            // A buffer of 10 with the Pixel query type widens the search around the tapped point,
            // so a tap near a feature can still hit it.
            pSpatialFilter.Buffer = 10;
            pSpatialFilter.QType = QueryType.Pixel;
            pSpatialFilter.Geometry = Map.PointToMapPoint(e.X, e.Y);
            IFeatureClass pFeatureClass;
            IFeatureCursor pFeatureCursor;
            bool bHave = false;
            for (int i = 0; i < Map.Map.LayerCount; i++)
            {
                // An empty layer name skips every layer, so nothing is found and the panel ends
                // hidden.
                if (Commonality.strQueryLayerName == "")
                    continue;
                // Only the visible layer named strQueryLayerName is queried, the layer that the
                // query and destination forms list.
                if (Map.Map.GetLayer(i).Visible == true && Commonality.strQueryLayerName == Map.Map.GetLayer(i).Name)
                {
                    pFeatureClass = (IFeatureClass)Map.Map.GetLayer(i).Class;
                    pFeatureCursor = pFeatureClass.Search(pSpatialFilter);
                    pFeatureCursor.Flush();
                    IFeature pFeature = pFeatureCursor.Next();
                    if (pFeature != null)
                    {
                        // Only the first feature from the cursor is read; if more than one visible
                        // layer carries the name, the value from the last one hit is shown.
                        _txtTitle.Text = pFeature.GetValue(0).ToString();
                        bHave = true;
                    }
                }
            }
             if (bHave == true)
             {
                 _panel.Visible = true;
             }
             else
             {
                 _panel.Visible = false;
             }

        }
      
    }
}
