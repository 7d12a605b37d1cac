namespace BelneLix
{
    partial class frmSeachSTL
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeachSTL));
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnfoundFile = new System.Windows.Forms.Button();
            this.btnViewFile = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.groupBox.SuspendLayout();
            this.panel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(157, 21);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(457, 21);
            this.txtPath.TabIndex = 0;
            // 
            // btnfoundFile
            // 
            this.btnfoundFile.Location = new System.Drawing.Point(834, 14);
            this.btnfoundFile.Name = "btnfoundFile";
            this.btnfoundFile.Size = new System.Drawing.Size(106, 37);
            this.btnfoundFile.TabIndex = 1;
            this.btnfoundFile.Text = "生成缩略图";
            this.btnfoundFile.UseVisualStyleBackColor = true;
            this.btnfoundFile.Click += new System.EventHandler(this.btnfoundFile_Click);
            // 
            // btnViewFile
            // 
            this.btnViewFile.Location = new System.Drawing.Point(660, 13);
            this.btnViewFile.Name = "btnViewFile";
            this.btnViewFile.Size = new System.Drawing.Size(106, 37);
            this.btnViewFile.TabIndex = 2;
            this.btnViewFile.Text = "选择文件夹";
            this.btnViewFile.UseVisualStyleBackColor = true;
            this.btnViewFile.Click += new System.EventHandler(this.btnViewFile_Click);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.txtPath);
            this.groupBox.Controls.Add(this.btnfoundFile);
            this.groupBox.Controls.Add(this.btnViewFile);
            this.groupBox.Location = new System.Drawing.Point(-1, 144);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(1013, 55);
            this.groupBox.TabIndex = 3;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "模型搜索";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "搜索文件的路径：";
            // 
            // panel
            // 
            this.panel.Controls.Add(this.statusStrip1);
            this.panel.Location = new System.Drawing.Point(-1, 205);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1013, 527);
            this.panel.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 505);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip1.Size = new System.Drawing.Size(1013, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(245, 17);
            this.toolStripStatusLabel1.Text = "Copyright ©示例软件公司出品";
            // 
            // webBrowser
            // 
            this.webBrowser.Location = new System.Drawing.Point(6, 6);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(1000, 130);
            this.webBrowser.TabIndex = 5;
            this.webBrowser.Url = new System.Uri("http://www.vendor.example/pcsoftware.html", System.UriKind.Absolute);
            // 
            // frmSeachSTL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 734);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.groupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSeachSTL";
            this.Text = "示例STL缩略图系统V1.0";
            this.Load += new System.EventHandler(this.frmSeachSTL_Load);
            this.Shown += new System.EventHandler(this.frmSeachSTL_Shown);
            this.Move += new System.EventHandler(this.frmSeachSTL_Move);
            this.Resize += new System.EventHandler(this.frmSeachSTL_Resize);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnfoundFile;
        private System.Windows.Forms.Button btnViewFile;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.WebBrowser webBrowser;
    }
}
