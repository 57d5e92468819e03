/*
 * Collects a polyline from map taps and hands it to a FrmDrawLine. Each mouse up converts the tap
 * to map coordinates and adds it to pPointCollection. After the first tap, it also draws a blue
 * segment from the previous screen point kept in point. The first mouse down shows a panel on the
 * main form. Ok passes the collection to FrmDrawLine and shows that form; Cancel passes null
 * instead; Clear starts over. Each of the three resets point and the collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;
using Collect.Cls;

namespace Collect.Tool
{
    public class ToolDrawTempPolyline : ToolClass
    {
        internal Panel _panel;
        internal Button _btnClear;
        internal Button _btnOk;
        internal Button _btnCancel;
        internal Form _frm;
        internal MapControl mapControl;
        /// <summary>
        /// Screen position of the last tap; Point.Empty means no tap yet. A tap at exactly (0, 0)
        /// also equals Point.Empty, so the next tap counts as a first one and draws no segment.
        /// </summary>
        private Point point = Point.Empty;
        private IPointCollection pPointCollection = new PolylineClass();
        private IPoint pPoint;

        internal FrmDrawLine _tempFrm;

        public ToolDrawTempPolyline(Form mfrmMain, FrmDrawLine mfrm, MapControl mapCtrl)
        {
            _frm = mfrmMain;
            _tempFrm = mfrm;
            mapControl = mapCtrl;
            
            CreateControl();
        }
        private void CreateControl()
        {
            _panel = new Panel();
            _btnCancel = new Button();
            _btnClear = new Button();
            _btnOk = new Button();
            _panel.Width = 240;
            _panel.Height = 27;
            _panel.Visible = false;

            _frm.Controls.Add(_panel);
            // Index 0 brings the panel to the front of the main form's controls.
            _frm.Controls.SetChildIndex(_panel, 0);

            _btnClear.Text = "清除";
            _btnClear.Location = new Point(84, 3);
            _btnClear.Width = 47;
            _btnClear.Height = 20;
            _btnClear.Click += BtnClearClick;
            _panel.Controls.Add(_btnClear);

            _btnOk.Text = "确认";
            _btnOk.Location = new Point(137, 3);
            _btnOk.Width = 47;
            _btnOk.Height = 20;
            _btnOk.Click += BtnOkClick;
            _panel.Controls.Add(_btnOk);

            _btnCancel.Text = "取消";
            _btnCancel.Location = new Point(190, 3);
            _btnCancel.Width = 47;
            _btnCancel.Height = 20;
            _btnCancel.Click += BtnCancelClick;
            _panel.Controls.Add(_btnCancel);
        }
        protected virtual void BtnClearClick(object sender, EventArgs e)
        {
            point = Point.Empty;
            pPointCollection = new PolylineClass();
            // The new collection drops all taps so far, and with point emptied the next tap
            // becomes the first point.
            mapControl.MapRefresh();
        }
        protected virtual void BtnOkClick(object sender, EventArgs e)
        {
            _tempFrm.pPointCollection = pPointCollection;
            _panel.Visible = false;
            // A new collection is made after handing over, so later taps never change the one
            // FrmDrawLine now holds, and the next tap starts a new line.
            pPointCollection = new PolylineClass(); //初始化
            point = Point.Empty;
            _tempFrm.Show();
        }
        protected virtual void BtnCancelClick(object sender, EventArgs e)
        {
            // FrmDrawLine is shown again with a null collection instead of the taps made so far.
            _tempFrm.pPointCollection = null;
            _panel.Visible = false;
            point = Point.Empty;
            _tempFrm.Show();
            pPointCollection = new PolylineClass(); //初始化
        }
        protected override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            if (point == Point.Empty)
            {
                point.X = e.X;
                point.Y = e.Y;
                pPoint = Map.PointToMapPoint(e.X, e.Y);
                pPointCollection.AddPoint(pPoint);
            }
            else
            {
                Point p2 = new Point(e.X, e.Y);
                Map.DrawLine(new Pen(Color.Blue), point, p2);
                point.X = e.X;
                point.Y = e.Y;
                pPoint = Map.PointToMapPoint(e.X, e.Y);
                pPointCollection.AddPoint(pPoint);
            }
        }
        
        protected override void OnMouseDown(object sender, MouseEventArgs e)
        {
            // The panel is placed and shown on the first press only; later presses leave it as it
            // is, while each release still adds a point.
            if (!_panel.Visible)
            {
                _panel.Location = new Point(0, 240);
                _panel.Visible = true;
            }
        }
       

    }
}
