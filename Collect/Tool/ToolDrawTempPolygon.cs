/*
 * Map tool that collects polygon vertices from taps and hands the finished polygon to a
 * FrmDrawPolygon. Each mouse-up converts the tap to a map point, appends it to pPolygon and draws
 * a blue segment from the previous tap held in point. A mouse-down shows a panel of Clear, OK and
 * Cancel buttons that the constructor adds to the main form. OK passes pPolygon to the form and
 * Cancel passes null; both reset the tool and show the form again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;

using NorteZa.Carto;
using NorteZa.Geometry;
using Collect;
using Collect.Tool;

namespace Collect.Tool
{
	public class ToolDrawTempPolygon : ToolClass
	{
		internal Panel _panel;
		internal Button _btnClear;
		internal Button _btnOk;
		internal Button _btnCancel;
		internal Form _frm;
		internal MapControl mapControl;
		IPoint pPoint;
		internal FrmDrawPolygon _tempFrm;
		/// <summary>
		/// Screen position of the previous tap; Point.Empty means no tap yet, so the next tap only
		/// adds a vertex and draws no segment.
		/// </summary>
		Point point = Point.Empty;
		IPolygon pPolygon = new PolygonClass();

		public ToolDrawTempPolygon(Form mfrmMain,FrmDrawPolygon mfrm,MapControl mapCtrl)
		{
			_frm = mfrmMain;
			_tempFrm = mfrm;
			mapControl = mapCtrl;
			CreateControl();
		}

		private void CreateControl()
		{
			this._panel = new Panel();
			this._btnCancel = new Button();
			this._btnClear = new Button();
			this._btnOk = new Button();

			this._panel.Width= 240;
			this._panel.Height = 27;
			this._panel.Visible = false;
			this._frm.Controls.Add(this._panel);
			// Child index 0 brings the panel in front of the main form's other controls.
			this._frm.Controls.SetChildIndex(this._panel,0);

			this._btnClear.Text = "清除";
			this._btnClear.Location = new System.Drawing.Point(84, 3);
			this._btnClear.Width = 47;
			this._btnClear.Height = 20;
			this._btnClear.Click += new EventHandler(this.BtnClearClick);
			this._panel.Controls.Add(this._btnClear);

			this._btnOk.Text = "确认";
			this._btnOk.Location = new System.Drawing.Point(137, 3);
			this._btnOk.Width = 47;
			this._btnOk.Height = 20;
			this._btnOk.Click += new EventHandler(this.BtnOkClick);
			this._panel.Controls.Add(this._btnOk);

			this._btnCancel.Text = "取消";
			this._btnCancel.Location = new System.Drawing.Point(190, 3);
			this._btnCancel.Width = 47;
			this._btnCancel.Height = 20;
			this._btnCancel.Click += new EventHandler(this.BtnCancelClick);
			this._panel.Controls.Add(this._btnCancel);			
		}

		protected virtual void BtnClearClick(object sender, EventArgs e)
		{
			point = Point.Empty;
			// A new polygon and an empty point discard every vertex, so the next tap starts a new
			// outline.
			pPolygon = new PolygonClass();
			mapControl.MapRefresh();
		}

		protected virtual void BtnOkClick(object sender, EventArgs e)
		{
			// The form keeps this instance. The field then gets a new polygon so that later taps
			// cannot change the confirmed shape, and the next tap starts a new outline.
			_tempFrm.pPolygon = this.pPolygon;
			this._panel.Visible = false;
			pPolygon = new PolygonClass();
			point = Point.Empty;
			_tempFrm.Show();
		}

		protected virtual void BtnCancelClick(object sender, EventArgs e)
		{
			// The form's polygon is set to null, and the vertices collected so far are dropped.
			_tempFrm.pPolygon = null;
			this._panel.Visible = false;
			point = Point.Empty;
			_tempFrm.Show();
			pPolygon = new PolygonClass();
		}

		protected override void OnMouseUp(object sender, MouseEventArgs e)
		{
			base.OnMouseUp (sender, e);
			if(point == Point.Empty)
			{
				point.X = e.X;
				point.Y = e.Y;
				pPoint = this.Map.PointToMapPoint(e.X, e.Y);
				pPolygon.AddPoint(pPoint);
			}
			else
			{
				Point pPoint2 = new Point(e.X,e.Y);
				this.Map.DrawLine(new Pen(Color.Blue), point, pPoint2);
				point.X = e.X;
				point.Y = e.Y;
				pPoint = this.Map.PointToMapPoint(e.X, e.Y);
				pPolygon.AddPoint(pPoint);
			}
		}

		protected override void OnMouseDown(object sender, MouseEventArgs e)
		{
			if(!this._panel.Visible)
			{
				// The panel is placed at y 240 and shown only on a press while it is hidden; later
				// presses leave it as it is.
				this._panel.Location = new Point(0, 240);
				this._panel.Visible = true;			
			}
		}
	}
}
