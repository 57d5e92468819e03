/*
 * Lets the user edit the colours and line width of a point, polygon or polyline style, and offers
 * a list of 20 random colour swatches to pick from. LoadDefault must be called first: it records
 * the style type, shows or hides the fill and line panels, copies the style's colours into the
 * sliders and text boxes, and fills the swatch list. Each slider and its text box mirror each
 * other through TrkValue and TxtChanged, and TrkValue also repaints the matching preview box.
 * GetStyle hands back the style object that LoadDefault kept for the current type.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using NorteZa.Style;

namespace NorteZa.MapControls {
    public partial class StyleControl : UserControl {

        #region Variables

        // 创建控件专用的随机数
        private Random r;
        // 当前风格类型
        private StyleType ControlStyle;

        // 当前单点符号样式
        private IPointStyle ps = null;
        // 当前面符号样式
        private IPolygonStyle pns = null;
        // 当前线符号样式
        private IPolylineStyle pls = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// The handlers are hooked after InitializeComponent, so the designer's initial slider and
        /// text values raise none of them. r is made once per control, so repeated RefreshList
        /// calls keep drawing from one sequence.
        /// </summary>
        public StyleControl() {
            InitializeComponent();
            r = new Random();
            setTxtEvent();
            setTrkEvent();
            getText();
        }

        /// <summary>
        /// Both label captions are looked up by key through Setup.GetInfo rather than set in the
        /// designer.
        /// </summary>
        private void getText() {
            labLineWidth.Text = Setup.GetInfo("StyleControllabLineWidth");
            labLineColor.Text = Setup.GetInfo("StyleControllabLineColor");
        }

        #region 设置事件

        /// <summary>
        /// All six sliders share TrkValue, which tells them apart by control name, so renaming a
        /// slider in the designer breaks its case there.
        /// </summary>
        private void setTrkEvent() {
            trkMainRed.ValueChanged += new EventHandler(this.TrkValue);
            trkMainLime.ValueChanged += new EventHandler(this.TrkValue);
            trkMainBlue.ValueChanged += new EventHandler(this.TrkValue);

            trkLineRed.ValueChanged += new EventHandler(this.TrkValue);
            trkLineLime.ValueChanged += new EventHandler(this.TrkValue);
            trkLineBlue.ValueChanged += new EventHandler(this.TrkValue);
        }

        /// <summary>
        /// Text boxes share TxtChanged and TxtKeyPress the same way, also by control name.
        /// </summary>
        private void setTxtEvent() {
            txtMainRed.TextChanged += new EventHandler(this.TxtChanged);
            txtMainLime.TextChanged += new EventHandler(this.TxtChanged);
            txtMainBlue.TextChanged += new EventHandler(this.TxtChanged);

            txtLineRed.TextChanged += new EventHandler(this.TxtChanged);
            txtLineLime.TextChanged += new EventHandler(this.TxtChanged);
            txtLineBlue.TextChanged += new EventHandler(this.TxtChanged);

            txtMainRed.KeyPress += new KeyPressEventHandler(this.TxtKeyPress);
            txtMainLime.KeyPress += new KeyPressEventHandler(this.TxtKeyPress);
            txtMainBlue.KeyPress += new KeyPressEventHandler(this.TxtKeyPress);
            
            txtLineRed.KeyPress += new KeyPressEventHandler(this.TxtKeyPress);
            txtLineLime.KeyPress += new KeyPressEventHandler(this.TxtKeyPress);
            txtLineBlue.KeyPress += new KeyPressEventHandler(this.TxtKeyPress);
        }

        #endregion

        /// <summary>
        /// 设置控件的初始值
        /// </summary>
        /// <param name="Style"></param>
        public void LoadDefault(IStyle Style) {
            // ControlStyle must be set before IniControl, which switches on it. The cast below
            // follows Style.Type, so a style whose Type disagrees with its interface throws
            // InvalidCastException. A null Style throws at Style.Type.
            ControlStyle = Style.Type;
            IniControl();
            switch (ControlStyle) {
                case StyleType.Point:
                    SetStyle((IPointStyle)Style);
                    break;
                case StyleType.Polygon:
                    SetStyle((IPolygonStyle)Style);
                    break;
                case StyleType.Polyline:
                    SetStyle((IPolylineStyle)Style);
                    break;
            }
            //设置随机列表的值
            RefreshList();
        }

        /// <summary>
        /// 根据样式类型隐藏部分控件
        /// </summary>
        private void IniControl() {
            // Point shows only the fill row, Polyline only the line panel, and Polygon both.
            // panLine is docked right inside panFull, so hiding it lets the swatch list take the
            // full width. A StyleType not listed here leaves the panels as they were.
            switch (ControlStyle) {
                case StyleType.Point:
                    panTop.Visible = true;
                    panLine.Visible = false;
                    break;
                case StyleType.Polygon:
                    panTop.Visible = true;
                    panLine.Visible = true;
                    break;
                case StyleType.Polyline:
                    panTop.Visible = false;
                    panLine.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// 根据单点符号设置控件的初始值
        /// </summary>
        /// <param name="Style"></param>
        private void SetStyle(IPointStyle Style) {
            // A point style has no colour or width to show; it is only kept.
            ps = Style;
        }

        /// <summary>
        /// 根据面符号设置控件的初始值
        /// </summary>
        /// <param name="Style"></param>
        private void SetStyle(IPolygonStyle Style) {
            // Setting the sliders inside SetMainColor and SetLineColor raises TrkValue for each
            // channel, so the previews pass through mixed colours before the final BackColor
            // assignment settles them.
            pns = Style;
            SetMainColor(Style.FillColor);
            SetLineColor(Style.OutLineColor);
            cmbLineWidth.Text = Style.OutLineWidth.ToString();
        }

        /// <summary>
        /// 根据线符号设置控件的初始值
        /// </summary>
        /// <param name="Style"></param>
        private void SetStyle(IPolylineStyle Style) {
            pls = Style;
            // The first line symbol gives the colour and width shown.
            if (Style.LineSymbolCount > 0) {
                SetLineColor(Style.GetLineSymbolColor(0));
                cmbLineWidth.Text = Style.GetLineSymbolWidth(0).ToString();
            }
        }

        #region 统一使用的函数

        /// <summary>
        /// 统一设置主颜色
        /// </summary>
        /// <param name="color"></param>
        private void SetMainColor(Color color) {
            // Each assignment raises TrkValue, which rewrites the text box and repaints picMain
            // from the three sliders. Red is set first, so the preview briefly mixes the new red
            // with the old green and blue.
            trkMainRed.Value = color.R;
            trkMainLime.Value = color.G;
            trkMainBlue.Value = color.B;

            txtMainRed.Text = color.R.ToString();
            txtMainLime.Text = color.G.ToString();
            txtMainBlue.Text = color.B.ToString();

            // Assigned last with the colour itself, so the preview ends on this colour, alpha
            // included, instead of the opaque mix TrkValue builds.
            picMain.BackColor = color;
            picMain.Refresh();
        }

        /// <summary>
        /// 统一设置线颜色
        /// </summary>
        /// <param name="color"></param>
        private void SetLineColor(Color color) {
            // Works the same way as SetMainColor, but for the line sliders and picLine.
            trkLineRed.Value = color.R;
            trkLineLime.Value = color.G;
            trkLineBlue.Value = color.B;

            txtLineRed.Text = color.R.ToString();
            txtLineLime.Text = color.G.ToString();
            txtLineBlue.Text = color.B.ToString();

            picLine.BackColor = color;
            picLine.Refresh();
        }

        /// <summary>
        /// 设置列表的值（20个项）
        /// </summary>
        public void RefreshList() {
            // Images are cleared together with the items so that image i always belongs to item i.
            img.Images.Clear();
            listColor.Items.Clear();
            for (int i = 0; i < 20; i++) {
                Color color = GetColor();

                ListViewItem lvi = new ListViewItem();
                lvi.Tag = color;
                lvi.Text = color.R.ToString()
                    + "," + color.G.ToString()
                    + "," + color.B.ToString();
                // GetColor has just added this item's swatch, so Count - 1 is its index. For
                // example, on the third pass Count is 3 and the item gets image 2. Swapping the
                // two lines would point every item at the previous swatch.
                lvi.ImageIndex = img.Images.Count - 1;
                listColor.Items.Add(lvi);
            }
        }

        private Color GetColor() {
            // r.Next() is never negative, so the alpha byte is at most 127. For example,
            // 0x7F102030 gives A 127, R 16, G 32, B 48, and the item text reads "16,32,48". The
            // text shows only the colour channels.
            Color color = Color.FromArgb(r.Next());
            //创建对象
            Bitmap bmp = new Bitmap(img.ImageSize.Width,
                img.ImageSize.Height);
            //设置颜色
            for (int i = 0; i < bmp.Width; i++) {
                for (int j = 0; j < bmp.Height; j++) {
                    bmp.SetPixel(i, j, color);
                }
            }
            // The swatch is filled pixel by pixel at the list's image size of 20 by 20, so every
            // item shows one solid colour. The list takes the bitmap itself, so no GDI handle is
            // made for it.
            img.Images.Add(bmp);
            return color;
        }

        #region

        /// <summary>
        /// 滚动条的输入值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrkValue(object sender, EventArgs e) {
            // The first switch keeps the text box in step with the slider. The text change runs
            // TxtChanged, which writes the same value back to the slider.
            TrackBar trk = (TrackBar)sender;
            // 统一赋值
            switch (trk.Name) {
                case "trkMainRed":
                    txtMainRed.Text = trk.Value.ToString();
                    break;
                case "trkMainLime":
                    txtMainLime.Text = trk.Value.ToString();
                    break;
                case "trkMainBlue":
                    txtMainBlue.Text = trk.Value.ToString();
                    break;
                case "trkLineRed":
                    txtLineRed.Text = trk.Value.ToString();
                    break;
                case "trkLineLime":
                    txtLineLime.Text = trk.Value.ToString();
                    break;
                case "trkLineBlue":
                    txtLineBlue.Text = trk.Value.ToString();
                    break;
            }

            // 分别赋值
            switch (trk.Name.Substring(0, 7).ToUpper()) {
                case "TRKMAIN":
                    picMain.BackColor =
                        Color.FromArgb(
                        trkMainRed.Value,
                        trkMainLime.Value,
                        trkMainBlue.Value);
                    picMain.Refresh();
                    break;

                case "TRKLINE":
                    picLine.BackColor =
                        Color.FromArgb(
                        trkLineRed.Value,
                        trkLineLime.Value,
                        trkLineBlue.Value);
                    picLine.Refresh();
                    break;
            }
        }

        /// <summary>
        /// 当文本框引起文本值改变后引发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int value;
            // Empty or non-numeric text leaves the slider at its last value. For example, clearing
            // the box while it reads 120 keeps the slider at 120 until digits are typed.
            if (!int.TryParse(txt.Text, out value)) {
                return;
            }
            // MaxLength 3 still allows values up to 999 and down to -99, so anything outside the
            // slider range is capped. For example, "300" becomes 255 and "-5" becomes 0.
            value = Math.Max(0, Math.Min(value, 255));
            switch (txt.Name) {
                case "txtMainRed":
                    trkMainRed.Value = value;
                    break;
                case "txtMainLime":
                    trkMainLime.Value = value;
                    break;
                case "txtMainBlue":
                    trkMainBlue.Value = value;
                    break;
                case "txtLineRed":
                    trkLineRed.Value = value;
                    break;
                case "txtLineLime":
                    trkLineLime.Value = value;
                    break;
                case "txtLineBlue":
                    trkLineBlue.Value = value;
                    break;
            }
        }

        /// <summary>
        /// 文本框只接受数字的输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtKeyPress(object sender, KeyPressEventArgs e) {
            // Key code 8 is backspace. It is let through so digits can still be deleted, while
            // every other non-numeric key is swallowed.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8) {
                e.Handled = true;
            }
        }

        #endregion

        #region 鼠标事件

        /// <summary>
        /// 从随机列表中选择颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listColor_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedIndexChanged also fires when the selection is cleared, which leaves no index
            // to read.
            if (listColor.SelectedIndices.Count > 0) {
                switch (ControlStyle) {
                    // Point and Polygon put the swatch into the fill row, and Polyline puts it
                    // into the line colour, matching the panels IniControl leaves visible.
                    case StyleType.Point:
                        SetMainColor((Color)listColor.Items[
                            listColor.SelectedIndices[0]].Tag);
                        break;
                    case StyleType.Polygon:
                        SetMainColor((Color)listColor.Items[
                            listColor.SelectedIndices[0]].Tag);
                        break;
                    case StyleType.Polyline:
                        SetLineColor((Color)listColor.Items[
                            listColor.SelectedIndices[0]].Tag);
                        break;
                }
            }
        }

        #endregion

        #endregion

        #region 属性

        /// <summary>
        /// Only the field for the current ControlStyle is returned, so styles kept from earlier
        /// LoadDefault calls of other types are ignored. The result is null if LoadDefault was
        /// never called or the type matched no case.
        /// </summary>
        public IStyle GetStyle {
            get {
                IStyle StyleReturn = null;
                switch (ControlStyle) {
                    case StyleType.Point:
                        StyleReturn = ps;
                        break;
                    case StyleType.Polygon:
                        StyleReturn = pns;
                        break;
                    case StyleType.Polyline:
                        StyleReturn = pls;
                        break;
                }
                return StyleReturn;
            }
        }

        #endregion

        #endregion
    }
}
