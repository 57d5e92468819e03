/*
 * Map tool that, on each mouse press, marks the clicked spot with a small point, passes its map
 * coordinates to a FrmBase form and then shows that form.
 */
using NorteZa.MapControls.Tools;
using System.Windows.Forms;
using NorteZa.Geometry;
using NorteZa.MapControls;
using System.Drawing;




namespace Collect.Tool
{
    public class ToolDrawTempPoint : ToolClass
    {
        private FrmBase _mfrmbase;
        IPoint pPoint = new PointClass();

        public ToolDrawTempPoint(FrmBase mfrm)
        {
            _mfrmbase = mfrm;
        }

        protected override void OnMouseDown(object sender, MouseEventArgs e)
        {
            // The screen pixel is converted to map coordinates, and the pen and brush are disposed
            // after drawing.
            pPoint = this.Map.PointToMapPoint(e.X, e.Y);
            using (Pen pen = new Pen(Color.Red))
            using (SolidBrush brush = new SolidBrush(Color.Blue))
                Map.DrawPoint(pen, brush, pPoint.X, pPoint.Y, 3);
            _mfrmbase.cx = pPoint.X;
            _mfrmbase.cy = pPoint.Y;
            _mfrmbase.Show();
        }
    }
}
