using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NorteZa.Geometry;
using NorteZa.Style;
using NorteZa.Carto;
using NorteZa.MapControls.Tools;


using NorteZa.Driver;
using NorteZa.Driver.Shape;

using NorteZa.MapControls;

namespace NorteZa.MapControls
{
    public partial class MapControl
    {
        protected internal PictureBox picMap;
        private System.Windows.Forms.Timer timerFlash;
        
        #region  ControlMethods

        private void picMap_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void picMap_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void picMap_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);

            this.StaPt.X = e.X;
            this.StaPt.Y = e.Y;
        }

        private void picMap_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void picMap_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void picMap_EnabledChanged(object sender, EventArgs e)
        {
            this.OnEnabledChanged(e);
        }

        private void picMap_GotFocus(object sender, EventArgs e)
        {
            this.OnGotFocus(e);
        }

        private void picMap_LostFocus(object sender, EventArgs e)
        {
            this.OnLostFocus(e);
        }

        private void picMap_ParentChanged(object sender, EventArgs e)
        {
            this.OnParentChanged(e);
        }

        private void picMap_Resize(object sender, EventArgs e)
        {
            this.OnResize(e);
        }
        #endregion

        #region IMapControlDefault Members

        public Point MapToScreen(double x, double y)
        {
            return this._Map.MapToScreen(x, y);
        }

        public Point[] MapToScreen(IPoint[] pts)
        {
            return this._Map.MapToScreen(pts);
        }

        public NorteZa.Geometry.IPoint PointToMapPoint(int x, int y)
        {
            return this._Map.PointToMapPoint(x, y);
        }

        public void MoveToMapPoint(double x, double y)
        {
            if (x == 0 && y == 0) return;
            //将x y作为地图的中心点
            IEnvelope env = this._Map.Envelope;
            double h = env.MaxX - env.MinX;
            double v = env.MaxY - env.MinY;
            env = new EnvelopeClass();
            env.MinX = x - h / this.Size.Width * (this.Size.Width / 2);
            env.MaxX = x + h / this.Size.Width * (this.Size.Width / 2);
            env.MinY = y - v / this.Size.Height * (this.Size.Height / 2);
            env.MaxY = y + v / this.Size.Height * (this.Size.Height / 2);
            this._Map.Envelope = env;
            this.MapRefresh();
        }

        #endregion

        #region IMapControlImageLayer Members

        public void DrawPoint(Pen pen, Brush brush, Rectangle rect)
        {
            Graphics g = Graphics.FromImage(this.picMap.Image);
            g.FillEllipse(brush, rect);
            g.DrawEllipse(pen, rect);
            g.Dispose();
            this.picMap.Refresh();
        }

        public void DrawPoint(Pen pen, Brush brush, double x, double y, int size) 
        {
            Point pt=this.MapToScreen(x, y);
            this.DrawPoint(pen, brush, new Rectangle(pt.X - size / 2, pt.Y - size / 2, size, size));
        }//按地图真实地理坐标绘制点坐标

        public void DrawLine(Pen pen, Point[] pts)
        {
            Graphics g = Graphics.FromImage(this.picMap.Image);
            g.DrawLines(pen, pts);
            g.Dispose();
            this.picMap.Refresh();
        }
        public void DrawLine(Pen pen, Point pt1, Point pt2)
        {
            Graphics g = Graphics.FromImage(this.picMap.Image);
            g.DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
            g.Dispose();
            this.picMap.Refresh();
        }

        public void DrawLine(Pen pen, IPoint[] pts)
        {
            this.DrawLine(pen, this.MapToScreen(pts));
        }//按地图真实地理坐标绘制线

        public void DrawPolygon(Pen pen, Brush brush, Point[] pts)
        {
            Graphics g = Graphics.FromImage(this.picMap.Image);
            g.FillPolygon(brush, pts);
            g.DrawPolygon(pen, pts);
            g.Dispose();
            this.picMap.Refresh();
        }

        public void DrawPolygon(Pen pen, Brush brush, IPoint[] pts)
        {
            this.DrawPolygon(pen, brush, this.MapToScreen(pts));
        }

        public void DrawString(string s, Font font, Brush brush, float x, float y)
        {
            Graphics g = Graphics.FromImage(this.picMap.Image);
            g.DrawString(s, font, brush, x, y);
            g.Dispose();
            this.picMap.Refresh();
        }

        #endregion

        #region   ImageLayerExtend
        public void Flash(IGeometry geo, Color color, int count, int val)
        {
            Bitmap bmp = new Bitmap(this.picMap.Image);
            Graphics g = Graphics.FromImage(bmp);

            //闪烁几何对象
            this.InFlashBmp(g, color, geo);
            
            this.Flash(bmp, count, val);

            bmp.Dispose();
            g.Dispose();
        }

        public void Flash(IFeatureCursor cur, Color color, int count, int val)
        {
            Bitmap bmp = new Bitmap(this.picMap.Image);
            Graphics g = Graphics.FromImage(bmp);

            cur.Flush();
            IFeature fea;
            IGeometry geo;
            while ((fea = cur.Next()) != null)
            {
                geo = fea.Shape;
                if (geo != null)
                {
                    this.InFlashBmp(g, color, geo);
                }
            }
            
            this.Flash(bmp, count, val);

            bmp.Dispose();
            g.Dispose();
        }

        public void Flash(List<IFeatureCursor> list, Color color, int count, int val)
        {
            Bitmap bmp = new Bitmap(this.picMap.Image);
            Graphics g = Graphics.FromImage(bmp);


            foreach (IFeatureCursor cur in list)
            {
                cur.Flush();
                IFeature fea;
                IGeometry geo;
                while ((fea = cur.Next()) != null)
                {
                    geo = fea.Shape;
                    if (geo != null)
                    {
                        this.InFlashBmp(g, color, geo);
                    }
                }
            }

            this.Flash(bmp, count, val);

            bmp.Dispose();
            g.Dispose();
        }

        public void Flash(List<IFeature> features, Color color, int count, int val)
        {
            Bitmap bmp = new Bitmap(this.picMap.Image);
            Graphics g = Graphics.FromImage(bmp);


            foreach (IFeature fea in features)
            {
                IGeometry geo;
                geo = fea.Shape;
                if (geo != null)
                {
                    this.InFlashBmp(g, color, geo);
                }
            }

            this.Flash(bmp, count, val);

            bmp.Dispose();
            g.Dispose();
        }



        private Bitmap _bmpFlash = null;
        private Bitmap _oldBmpFlash = null;
        private int _indexFlash = 0;
        private int _countFlash = 0;

        private void Flash(Bitmap bmp, int count, int val)
        {
            this._bmpFlash = (Bitmap)bmp.Clone();
            this._oldBmpFlash = new Bitmap(this.picMap.Image);
            this._countFlash = count;
            this._indexFlash = 0;
            timerFlash.Interval = val / 2;
            timerFlash.Enabled = true;
        }//创建新的浏览图

        private void InFlashBmp(Graphics g, Color color, IGeometry geo)
        {
            if (geo.Type == GeometryType.MultiPoint || geo.Type == GeometryType.Polygon || geo.Type == GeometryType.Polyline)
            {
                IGeometryCollection mulGeo = (IGeometryCollection)geo;
                for (int i = 0; i < mulGeo.GeometryCount; ++i)
                {
                    this.FlashBmp(g, color, mulGeo.GetGeometry(i));
                }
                return;
            }
            this.FlashBmp(g, color, geo);
        }//如果是组合图形则需要分解后绘制

        private void FlashBmp(Graphics g, Color color, IGeometry geo)
        {
            Point[] pts = this.GetFlashPoint(geo);
            switch (geo.Type)
            {
                case GeometryType.Envelope:
                    g.FillRectangle(new SolidBrush(color), pts[0].X, pts[0].Y, pts[1].X - pts[0].X, pts[1].Y - pts[0].Y);
                    break;
                case GeometryType.Point:
                    g.FillRectangle(new SolidBrush(color), pts[0].X - 4, pts[0].Y - 4, 9, 9);
                    break;
                case GeometryType.Polygon:
                    g.FillPolygon(new SolidBrush(color), pts);
                    break;
                case GeometryType.Polyline:
                    g.DrawLines(new Pen(color, 2), pts);
                    break;
                default:
                    break;
            }
        }//绘制新位图上的特征几何对象

        private Point[] GetFlashPoint(IGeometry geo)
        {
            Point[] pts;
            IPointCollection ptscol = null;
            if (geo.Type == GeometryType.Point)
            {
                pts = new Point[1];
                IPoint pt = (IPoint)geo;
                pts[0] = this.MapToScreen(pt.X, pt.Y);
            }
            else if (geo.Type == GeometryType.Envelope)
            {
                pts = new Point[2];
                IEnvelope env = (IEnvelope)geo;
                // Top left and bottom right on the screen, where y runs down.
                pts[0] = this.MapToScreen(env.MinX, env.MaxY);
                pts[1] = this.MapToScreen(env.MaxX, env.MinY);
            }
            else
            {
                ptscol = (IPointCollection)geo;
                pts = new Point[ptscol.PointCount];
                IPoint pt=null;
                for (int i = 0; i < ptscol.PointCount; ++i)
                {
                    pt=ptscol.GetPoint(i);
                    pts[i] = this.MapToScreen(pt.X, pt.Y);
                }
            }
            return pts;
        }//生成闪烁用点

        #endregion

        private void timerFlash_Tick(object sender, EventArgs e)
        {
            if (this._indexFlash < this._countFlash * 2)
            {
                if (this._indexFlash % 2 == 0)
                {
                    this.picMap.Image = (Bitmap)this._bmpFlash.Clone();
                }
                else
                {
                    this.picMap.Image = (Bitmap)this._oldBmpFlash.Clone();
                }
                this.picMap.Refresh();
            }
            else
            {
                this.picMap.Image = (Bitmap)this._oldBmpFlash.Clone();
                this._oldBmpFlash.Dispose();
                this.timerFlash.Enabled = false;
            }
            this._indexFlash++;
        }//闪烁定时器

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picMap = new System.Windows.Forms.PictureBox();
            this.timerFlash = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // picMap
            // 
            this.picMap.BackColor = System.Drawing.Color.Gainsboro;
            this.picMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMap.Location = new System.Drawing.Point(0, 0);
            this.picMap.Name = "picMap";
            this.picMap.Size = new System.Drawing.Size(150, 150);
            this.picMap.DoubleClick += new System.EventHandler(this.picMap_DoubleClick);
            this.picMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseMove);
            this.picMap.Click += new System.EventHandler(this.picMap_Click);
            this.picMap.GotFocus += new System.EventHandler(this.picMap_GotFocus);
            this.picMap.Resize += new System.EventHandler(this.picMap_Resize);
            this.picMap.ParentChanged += new System.EventHandler(this.picMap_ParentChanged);
            this.picMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseDown);
            this.picMap.LostFocus += new System.EventHandler(this.picMap_LostFocus);
            this.picMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseUp);
            this.timerFlash.Tick += new System.EventHandler(this.timerFlash_Tick);
            // 
            // MapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picMap);
            this.Name = "MapControl";
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
