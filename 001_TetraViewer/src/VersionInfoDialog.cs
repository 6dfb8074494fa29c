using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;

namespace TetraViewer
{
    public class VersionInfoDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelProductVersion;
        private System.Windows.Forms.Label labelProductCopyright;
        private System.Windows.Forms.GroupBox groupBoxCredits;
        private System.Windows.Forms.LinkLabel linkLabelCredits1;
        private System.Windows.Forms.Label label1;

        public VersionInfoDialog()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            Assembly asm = Assembly.GetEntryAssembly();
            string copyright = "-";
            object[] acs = asm.GetCustomAttributes(
                                typeof(AssemblyCopyrightAttribute), false);
            if (acs != null && acs.Length > 0)
            {
                AssemblyCopyrightAttribute attr
                    = (AssemblyCopyrightAttribute)acs[0];
                copyright = attr.Copyright;
            }

            // Application reads the product name and version from the entry assembly's attributes.
            labelProductName.Text = Application.ProductName;
            labelProductVersion.Text = "Version " + Application.ProductVersion;
            labelProductCopyright.Text = copyright;

        }

        private void linkLabelCredits1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the link text to Process.Start, which lets the shell open it with its default
            // handler.
            Process.Start(linkLabelCredits1.Text);
        }

        #region -  Windows フォーム デザイナで生成されたコード  -

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInfoDialog));
        	this.buttonOk = new System.Windows.Forms.Button();
        	this.pictureBox1 = new System.Windows.Forms.PictureBox();
        	this.labelProductName = new System.Windows.Forms.Label();
        	this.labelProductVersion = new System.Windows.Forms.Label();
        	this.labelProductCopyright = new System.Windows.Forms.Label();
        	this.groupBoxCredits = new System.Windows.Forms.GroupBox();
        	this.label1 = new System.Windows.Forms.Label();
        	this.linkLabelCredits1 = new System.Windows.Forms.LinkLabel();
        	((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        	this.groupBoxCredits.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// buttonOk
        	// 
        	this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.buttonOk.Location = new System.Drawing.Point(176, 167);
        	this.buttonOk.Name = "buttonOk";
        	this.buttonOk.Size = new System.Drawing.Size(75, 23);
        	this.buttonOk.TabIndex = 0;
        	this.buttonOk.Text = "OK";
        	this.buttonOk.UseVisualStyleBackColor = true;
        	// 
        	// pictureBox1
        	// 
        	this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        	this.pictureBox1.Location = new System.Drawing.Point(12, 24);
        	this.pictureBox1.Name = "pictureBox1";
        	this.pictureBox1.Size = new System.Drawing.Size(128, 128);
        	this.pictureBox1.TabIndex = 1;
        	this.pictureBox1.TabStop = false;
        	// 
        	// labelProductName
        	// 
        	this.labelProductName.AutoSize = true;
        	this.labelProductName.Font = new System.Drawing.Font("MS UI Gothic", 10F);
        	this.labelProductName.Location = new System.Drawing.Point(162, 12);
        	this.labelProductName.Name = "labelProductName";
        	this.labelProductName.Size = new System.Drawing.Size(114, 14);
        	this.labelProductName.TabIndex = 2;
        	this.labelProductName.Text = "labelProductName";
        	// 
        	// labelProductVersion
        	// 
        	this.labelProductVersion.AutoSize = true;
        	this.labelProductVersion.Location = new System.Drawing.Point(162, 42);
        	this.labelProductVersion.Name = "labelProductVersion";
        	this.labelProductVersion.Size = new System.Drawing.Size(107, 12);
        	this.labelProductVersion.TabIndex = 3;
        	this.labelProductVersion.Text = "labelProductVersion";
        	// 
        	// labelProductCopyright
        	// 
        	this.labelProductCopyright.AutoSize = true;
        	this.labelProductCopyright.Location = new System.Drawing.Point(162, 70);
        	this.labelProductCopyright.Name = "labelProductCopyright";
        	this.labelProductCopyright.Size = new System.Drawing.Size(117, 12);
        	this.labelProductCopyright.TabIndex = 4;
        	this.labelProductCopyright.Text = "labelProductCopyright";
        	// 
        	// groupBoxCredits
        	// 
        	this.groupBoxCredits.Controls.Add(this.linkLabelCredits1);
        	this.groupBoxCredits.Controls.Add(this.label1);
        	this.groupBoxCredits.Location = new System.Drawing.Point(162, 98);
        	this.groupBoxCredits.Name = "groupBoxCredits";
        	this.groupBoxCredits.Size = new System.Drawing.Size(252, 54);
        	this.groupBoxCredits.TabIndex = 5;
        	this.groupBoxCredits.TabStop = false;
        	this.groupBoxCredits.Text = "Credits";
        	// 
        	// label1
        	// 
        	this.label1.AutoSize = true;
        	this.label1.Location = new System.Drawing.Point(6, 15);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(162, 12);
        	this.label1.TabIndex = 0;
        	this.label1.Text = "Silk icon set 1.3  \'Mark James\'";
        	// 
        	// linkLabelCredits1
        	// 
        	this.linkLabelCredits1.AutoSize = true;
        	this.linkLabelCredits1.Location = new System.Drawing.Point(6, 30);
        	this.linkLabelCredits1.Name = "linkLabelCredits1";
        	this.linkLabelCredits1.Size = new System.Drawing.Size(229, 12);
        	this.linkLabelCredits1.TabIndex = 1;
        	this.linkLabelCredits1.TabStop = true;
        	this.linkLabelCredits1.Text = "http://www.famfamfam.com/lab/icons/silk/";
        	this.linkLabelCredits1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCredits1_LinkClicked);
        	// 
        	// VersionInfoDialog
        	// 
        	this.AcceptButton = this.buttonOk;
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.CancelButton = this.buttonOk;
        	this.ClientSize = new System.Drawing.Size(426, 201);
        	this.ControlBox = false;
        	this.Controls.Add(this.groupBoxCredits);
        	this.Controls.Add(this.labelProductCopyright);
        	this.Controls.Add(this.labelProductVersion);
        	this.Controls.Add(this.labelProductName);
        	this.Controls.Add(this.pictureBox1);
        	this.Controls.Add(this.buttonOk);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "VersionInfoDialog";
        	this.ShowInTaskbar = false;
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        	this.Text = "バージョン情報";
        	((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        	this.groupBoxCredits.ResumeLayout(false);
        	this.groupBoxCredits.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #endregion
    }
}
