namespace NorteZa.MapControls {
    partial class StyleControl {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panMain = new System.Windows.Forms.Panel();
            this.panFull = new System.Windows.Forms.Panel();
            this.listColor = new System.Windows.Forms.ListView();
            this.panLine = new System.Windows.Forms.Panel();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.panLineColor = new System.Windows.Forms.Panel();
            this.panLineColorBlue = new System.Windows.Forms.Panel();
            this.trkLineBlue = new System.Windows.Forms.TrackBar();
            this.txtLineBlue = new System.Windows.Forms.TextBox();
            this.picLineBlue = new System.Windows.Forms.PictureBox();
            this.panLineColorLime = new System.Windows.Forms.Panel();
            this.trkLineLime = new System.Windows.Forms.TrackBar();
            this.txtLineLime = new System.Windows.Forms.TextBox();
            this.picLineLime = new System.Windows.Forms.PictureBox();
            this.panLineColorRed = new System.Windows.Forms.Panel();
            this.trkLineRed = new System.Windows.Forms.TrackBar();
            this.txtLineRed = new System.Windows.Forms.TextBox();
            this.picLineRed = new System.Windows.Forms.PictureBox();
            this.labLineColor = new System.Windows.Forms.Label();
            this.cmbLineWidth = new System.Windows.Forms.ComboBox();
            this.labLineWidth = new System.Windows.Forms.Label();
            this.panTop = new System.Windows.Forms.Panel();
            this.panMainBlue = new System.Windows.Forms.Panel();
            this.trkMainBlue = new System.Windows.Forms.TrackBar();
            this.txtMainBlue = new System.Windows.Forms.TextBox();
            this.picMainBlue = new System.Windows.Forms.PictureBox();
            this.panMainLime = new System.Windows.Forms.Panel();
            this.trkMainLime = new System.Windows.Forms.TrackBar();
            this.txtMainLime = new System.Windows.Forms.TextBox();
            this.picMainLime = new System.Windows.Forms.PictureBox();
            this.panMainRed = new System.Windows.Forms.Panel();
            this.trkMainRed = new System.Windows.Forms.TrackBar();
            this.txtMainRed = new System.Windows.Forms.TextBox();
            this.picMainRed = new System.Windows.Forms.PictureBox();
            this.picMain = new System.Windows.Forms.PictureBox();
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.panMain.SuspendLayout();
            this.panFull.SuspendLayout();
            this.panLine.SuspendLayout();
            this.panLineColor.SuspendLayout();
            this.panLineColorBlue.SuspendLayout();
            this.panLineColorLime.SuspendLayout();
            this.panLineColorRed.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panMainBlue.SuspendLayout();
            this.panMainLime.SuspendLayout();
            this.panMainRed.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panFull);
            this.panMain.Controls.Add(this.panTop);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(197, 197);
            // 
            // panFull
            // 
            this.panFull.Controls.Add(this.listColor);
            this.panFull.Controls.Add(this.panLine);
            this.panFull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFull.Location = new System.Drawing.Point(0, 63);
            this.panFull.Name = "panFull";
            this.panFull.Size = new System.Drawing.Size(197, 134);
            // 
            // listColor
            // 
            this.listColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listColor.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listColor.LargeImageList = this.img;
            this.listColor.Location = new System.Drawing.Point(0, 0);
            this.listColor.Name = "listColor";
            this.listColor.Size = new System.Drawing.Size(84, 134);
            this.listColor.SmallImageList = this.img;
            this.listColor.TabIndex = 1;
            this.listColor.View = System.Windows.Forms.View.SmallIcon;
            this.listColor.SelectedIndexChanged += new System.EventHandler(this.listColor_SelectedIndexChanged);
            // 
            // panLine
            // 
            this.panLine.Controls.Add(this.picLine);
            this.panLine.Controls.Add(this.panLineColor);
            this.panLine.Controls.Add(this.labLineColor);
            this.panLine.Controls.Add(this.cmbLineWidth);
            this.panLine.Controls.Add(this.labLineWidth);
            this.panLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.panLine.Location = new System.Drawing.Point(84, 0);
            this.panLine.Name = "panLine";
            this.panLine.Size = new System.Drawing.Size(113, 134);
            // 
            // picLine
            // 
            this.picLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.picLine.Location = new System.Drawing.Point(0, 118);
            this.picLine.Name = "picLine";
            this.picLine.Size = new System.Drawing.Size(113, 17);
            // 
            // panLineColor
            // 
            this.panLineColor.Controls.Add(this.panLineColorBlue);
            this.panLineColor.Controls.Add(this.panLineColorLime);
            this.panLineColor.Controls.Add(this.panLineColorRed);
            this.panLineColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLineColor.Location = new System.Drawing.Point(0, 54);
            this.panLineColor.Name = "panLineColor";
            this.panLineColor.Size = new System.Drawing.Size(113, 64);
            // 
            // panLineColorBlue
            // 
            this.panLineColorBlue.Controls.Add(this.trkLineBlue);
            this.panLineColorBlue.Controls.Add(this.txtLineBlue);
            this.panLineColorBlue.Controls.Add(this.picLineBlue);
            this.panLineColorBlue.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLineColorBlue.Location = new System.Drawing.Point(0, 42);
            this.panLineColorBlue.Name = "panLineColorBlue";
            this.panLineColorBlue.Size = new System.Drawing.Size(113, 21);
            // 
            // trkLineBlue
            // 
            this.trkLineBlue.Dock = System.Windows.Forms.DockStyle.Top;
            this.trkLineBlue.Location = new System.Drawing.Point(21, 0);
            this.trkLineBlue.Maximum = 255;
            this.trkLineBlue.Name = "trkLineBlue";
            this.trkLineBlue.Size = new System.Drawing.Size(62, 19);
            this.trkLineBlue.TabIndex = 10;
            // 
            // txtLineBlue
            // 
            this.txtLineBlue.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtLineBlue.Location = new System.Drawing.Point(83, 0);
            this.txtLineBlue.MaxLength = 3;
            this.txtLineBlue.Name = "txtLineBlue";
            this.txtLineBlue.Size = new System.Drawing.Size(30, 21);
            this.txtLineBlue.TabIndex = 1;
            // 
            // picLineBlue
            // 
            this.picLineBlue.BackColor = System.Drawing.Color.Blue;
            this.picLineBlue.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLineBlue.Location = new System.Drawing.Point(0, 0);
            this.picLineBlue.Name = "picLineBlue";
            this.picLineBlue.Size = new System.Drawing.Size(21, 21);
            // 
            // panLineColorLime
            // 
            this.panLineColorLime.Controls.Add(this.trkLineLime);
            this.panLineColorLime.Controls.Add(this.txtLineLime);
            this.panLineColorLime.Controls.Add(this.picLineLime);
            this.panLineColorLime.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLineColorLime.Location = new System.Drawing.Point(0, 21);
            this.panLineColorLime.Name = "panLineColorLime";
            this.panLineColorLime.Size = new System.Drawing.Size(113, 21);
            // 
            // trkLineLime
            // 
            this.trkLineLime.Dock = System.Windows.Forms.DockStyle.Top;
            this.trkLineLime.Location = new System.Drawing.Point(21, 0);
            this.trkLineLime.Maximum = 255;
            this.trkLineLime.Name = "trkLineLime";
            this.trkLineLime.Size = new System.Drawing.Size(62, 19);
            this.trkLineLime.TabIndex = 10;
            // 
            // txtLineLime
            // 
            this.txtLineLime.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtLineLime.Location = new System.Drawing.Point(83, 0);
            this.txtLineLime.MaxLength = 3;
            this.txtLineLime.Name = "txtLineLime";
            this.txtLineLime.Size = new System.Drawing.Size(30, 21);
            this.txtLineLime.TabIndex = 1;
            // 
            // picLineLime
            // 
            this.picLineLime.BackColor = System.Drawing.Color.Lime;
            this.picLineLime.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLineLime.Location = new System.Drawing.Point(0, 0);
            this.picLineLime.Name = "picLineLime";
            this.picLineLime.Size = new System.Drawing.Size(21, 21);
            // 
            // panLineColorRed
            // 
            this.panLineColorRed.Controls.Add(this.trkLineRed);
            this.panLineColorRed.Controls.Add(this.txtLineRed);
            this.panLineColorRed.Controls.Add(this.picLineRed);
            this.panLineColorRed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLineColorRed.Location = new System.Drawing.Point(0, 0);
            this.panLineColorRed.Name = "panLineColorRed";
            this.panLineColorRed.Size = new System.Drawing.Size(113, 21);
            // 
            // trkLineRed
            // 
            this.trkLineRed.Dock = System.Windows.Forms.DockStyle.Top;
            this.trkLineRed.Location = new System.Drawing.Point(21, 0);
            this.trkLineRed.Maximum = 255;
            this.trkLineRed.Name = "trkLineRed";
            this.trkLineRed.Size = new System.Drawing.Size(62, 19);
            this.trkLineRed.TabIndex = 10;
            // 
            // txtLineRed
            // 
            this.txtLineRed.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtLineRed.Location = new System.Drawing.Point(83, 0);
            this.txtLineRed.MaxLength = 3;
            this.txtLineRed.Name = "txtLineRed";
            this.txtLineRed.Size = new System.Drawing.Size(30, 21);
            this.txtLineRed.TabIndex = 1;
            // 
            // picLineRed
            // 
            this.picLineRed.BackColor = System.Drawing.Color.Red;
            this.picLineRed.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLineRed.Location = new System.Drawing.Point(0, 0);
            this.picLineRed.Name = "picLineRed";
            this.picLineRed.Size = new System.Drawing.Size(21, 21);
            // 
            // labLineColor
            // 
            this.labLineColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.labLineColor.Location = new System.Drawing.Point(0, 38);
            this.labLineColor.Name = "labLineColor";
            this.labLineColor.Size = new System.Drawing.Size(113, 16);
            this.labLineColor.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmbLineWidth
            // 
            this.cmbLineWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbLineWidth.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cmbLineWidth.Location = new System.Drawing.Point(0, 16);
            this.cmbLineWidth.Name = "cmbLineWidth";
            this.cmbLineWidth.Size = new System.Drawing.Size(113, 22);
            this.cmbLineWidth.TabIndex = 1;
            // 
            // labLineWidth
            // 
            this.labLineWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.labLineWidth.Location = new System.Drawing.Point(0, 0);
            this.labLineWidth.Name = "labLineWidth";
            this.labLineWidth.Size = new System.Drawing.Size(113, 16);
            this.labLineWidth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.panMainBlue);
            this.panTop.Controls.Add(this.panMainLime);
            this.panTop.Controls.Add(this.panMainRed);
            this.panTop.Controls.Add(this.picMain);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(197, 63);
            // 
            // panMainBlue
            // 
            this.panMainBlue.Controls.Add(this.trkMainBlue);
            this.panMainBlue.Controls.Add(this.txtMainBlue);
            this.panMainBlue.Controls.Add(this.picMainBlue);
            this.panMainBlue.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMainBlue.Location = new System.Drawing.Point(63, 42);
            this.panMainBlue.Name = "panMainBlue";
            this.panMainBlue.Size = new System.Drawing.Size(134, 21);
            // 
            // trkMainBlue
            // 
            this.trkMainBlue.Dock = System.Windows.Forms.DockStyle.Top;
            this.trkMainBlue.Location = new System.Drawing.Point(21, 0);
            this.trkMainBlue.Maximum = 255;
            this.trkMainBlue.Name = "trkMainBlue";
            this.trkMainBlue.Size = new System.Drawing.Size(83, 19);
            this.trkMainBlue.TabIndex = 16;
            // 
            // txtMainBlue
            // 
            this.txtMainBlue.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtMainBlue.Location = new System.Drawing.Point(104, 0);
            this.txtMainBlue.MaxLength = 3;
            this.txtMainBlue.Name = "txtMainBlue";
            this.txtMainBlue.Size = new System.Drawing.Size(30, 21);
            this.txtMainBlue.TabIndex = 15;
            // 
            // picMainBlue
            // 
            this.picMainBlue.BackColor = System.Drawing.Color.Blue;
            this.picMainBlue.Dock = System.Windows.Forms.DockStyle.Left;
            this.picMainBlue.Location = new System.Drawing.Point(0, 0);
            this.picMainBlue.Name = "picMainBlue";
            this.picMainBlue.Size = new System.Drawing.Size(21, 21);
            // 
            // panMainLime
            // 
            this.panMainLime.Controls.Add(this.trkMainLime);
            this.panMainLime.Controls.Add(this.txtMainLime);
            this.panMainLime.Controls.Add(this.picMainLime);
            this.panMainLime.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMainLime.Location = new System.Drawing.Point(63, 21);
            this.panMainLime.Name = "panMainLime";
            this.panMainLime.Size = new System.Drawing.Size(134, 21);
            // 
            // trkMainLime
            // 
            this.trkMainLime.Dock = System.Windows.Forms.DockStyle.Top;
            this.trkMainLime.Location = new System.Drawing.Point(21, 0);
            this.trkMainLime.Maximum = 255;
            this.trkMainLime.Name = "trkMainLime";
            this.trkMainLime.Size = new System.Drawing.Size(83, 19);
            this.trkMainLime.TabIndex = 14;
            // 
            // txtMainLime
            // 
            this.txtMainLime.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtMainLime.Location = new System.Drawing.Point(104, 0);
            this.txtMainLime.MaxLength = 3;
            this.txtMainLime.Name = "txtMainLime";
            this.txtMainLime.Size = new System.Drawing.Size(30, 21);
            this.txtMainLime.TabIndex = 13;
            // 
            // picMainLime
            // 
            this.picMainLime.BackColor = System.Drawing.Color.Lime;
            this.picMainLime.Dock = System.Windows.Forms.DockStyle.Left;
            this.picMainLime.Location = new System.Drawing.Point(0, 0);
            this.picMainLime.Name = "picMainLime";
            this.picMainLime.Size = new System.Drawing.Size(21, 21);
            // 
            // panMainRed
            // 
            this.panMainRed.Controls.Add(this.trkMainRed);
            this.panMainRed.Controls.Add(this.txtMainRed);
            this.panMainRed.Controls.Add(this.picMainRed);
            this.panMainRed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMainRed.Location = new System.Drawing.Point(63, 0);
            this.panMainRed.Name = "panMainRed";
            this.panMainRed.Size = new System.Drawing.Size(134, 21);
            // 
            // trkMainRed
            // 
            this.trkMainRed.Dock = System.Windows.Forms.DockStyle.Top;
            this.trkMainRed.Location = new System.Drawing.Point(21, 0);
            this.trkMainRed.Maximum = 255;
            this.trkMainRed.Name = "trkMainRed";
            this.trkMainRed.Size = new System.Drawing.Size(83, 19);
            this.trkMainRed.TabIndex = 10;
            // 
            // txtMainRed
            // 
            this.txtMainRed.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtMainRed.Location = new System.Drawing.Point(104, 0);
            this.txtMainRed.MaxLength = 3;
            this.txtMainRed.Name = "txtMainRed";
            this.txtMainRed.Size = new System.Drawing.Size(30, 21);
            this.txtMainRed.TabIndex = 1;
            // 
            // picMainRed
            // 
            this.picMainRed.BackColor = System.Drawing.Color.Red;
            this.picMainRed.Dock = System.Windows.Forms.DockStyle.Left;
            this.picMainRed.Location = new System.Drawing.Point(0, 0);
            this.picMainRed.Name = "picMainRed";
            this.picMainRed.Size = new System.Drawing.Size(21, 21);
            // 
            // picMain
            // 
            this.picMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.picMain.Location = new System.Drawing.Point(0, 0);
            this.picMain.Name = "picMain";
            this.picMain.Size = new System.Drawing.Size(63, 63);
            // 
            // img
            // 
            this.img.ImageSize = new System.Drawing.Size(20, 20);
            // 
            // StyleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panMain);
            this.Name = "StyleControl";
            this.Size = new System.Drawing.Size(197, 197);
            this.panMain.ResumeLayout(false);
            this.panFull.ResumeLayout(false);
            this.panLine.ResumeLayout(false);
            this.panLineColor.ResumeLayout(false);
            this.panLineColorBlue.ResumeLayout(false);
            this.panLineColorLime.ResumeLayout(false);
            this.panLineColorRed.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panMainBlue.ResumeLayout(false);
            this.panMainLime.ResumeLayout(false);
            this.panMainRed.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.PictureBox picMain;
        private System.Windows.Forms.Panel panMainBlue;
        private System.Windows.Forms.Panel panMainLime;
        private System.Windows.Forms.Panel panMainRed;
        private System.Windows.Forms.PictureBox picMainBlue;
        private System.Windows.Forms.PictureBox picMainLime;
        private System.Windows.Forms.PictureBox picMainRed;
        private System.Windows.Forms.Panel panFull;
        private System.Windows.Forms.TrackBar trkMainRed;
        private System.Windows.Forms.TextBox txtMainRed;
        private System.Windows.Forms.TrackBar trkMainBlue;
        private System.Windows.Forms.TextBox txtMainBlue;
        private System.Windows.Forms.TrackBar trkMainLime;
        private System.Windows.Forms.TextBox txtMainLime;
        private System.Windows.Forms.ListView listColor;
        private System.Windows.Forms.Panel panLine;
        private System.Windows.Forms.Label labLineWidth;
        private System.Windows.Forms.ComboBox cmbLineWidth;
        private System.Windows.Forms.Panel panLineColor;
        private System.Windows.Forms.Label labLineColor;
        private System.Windows.Forms.PictureBox picLine;
        private System.Windows.Forms.Panel panLineColorBlue;
        private System.Windows.Forms.TrackBar trkLineBlue;
        private System.Windows.Forms.TextBox txtLineBlue;
        private System.Windows.Forms.PictureBox picLineBlue;
        private System.Windows.Forms.Panel panLineColorLime;
        private System.Windows.Forms.TrackBar trkLineLime;
        private System.Windows.Forms.TextBox txtLineLime;
        private System.Windows.Forms.PictureBox picLineLime;
        private System.Windows.Forms.Panel panLineColorRed;
        private System.Windows.Forms.TrackBar trkLineRed;
        private System.Windows.Forms.TextBox txtLineRed;
        private System.Windows.Forms.PictureBox picLineRed;

        private System.Windows.Forms.ImageList img;



    }
}
