namespace NorteZa.MapControls
{
    partial class ToolboxControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolboxControl));
            this.picVisible = new System.Windows.Forms.PictureBox();
            this.panMain = new System.Windows.Forms.Panel();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picVisible
            // 
            this.picVisible.Dock = System.Windows.Forms.DockStyle.Right;
            this.picVisible.Image = ((System.Drawing.Image)(resources.GetObject("picVisible.Image")));
            this.picVisible.Location = new System.Drawing.Point(32, 0);
            this.picVisible.Name = "picVisible";
            this.picVisible.Size = new System.Drawing.Size(16, 24);
            this.picVisible.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picVisible.Click += new System.EventHandler(this.picVisible_Click);
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.FromArgb(201, 220, 233);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(16, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(0, 24);
            // 
            // picRight
            // 
            this.picRight.BackColor = System.Drawing.Color.LightGray;
            this.picRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.picRight.Image = ((System.Drawing.Image)(resources.GetObject("picRight.Image")));
            this.picRight.Location = new System.Drawing.Point(16, 0);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(16, 24);
            this.picRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRight.Click += new System.EventHandler(this.picRight_Click);
            // 
            // picLeft
            // 
            this.picLeft.BackColor = System.Drawing.Color.LightGray;
            this.picLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLeft.Image = ((System.Drawing.Image)(resources.GetObject("picLeft.Image")));
            this.picLeft.Location = new System.Drawing.Point(0, 0);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(16, 24);
            this.picLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLeft.Click += new System.EventHandler(this.picLeft_Click);
            // 
            // ToolboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.picRight);
            this.Controls.Add(this.picLeft);
            this.Controls.Add(this.picVisible);
            this.Name = "ToolboxControl";
            this.Size = new System.Drawing.Size(48, 24);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picVisible;
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.PictureBox picRight;
        private System.Windows.Forms.PictureBox picLeft;
    }
}
