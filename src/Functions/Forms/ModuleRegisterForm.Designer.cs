namespace ModuleManager.Functions.Forms
{
    partial class ModuleRegisterForm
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Key = new System.Windows.Forms.TextBox();
            this.bt_Register = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lv_Register = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Text = "Key";
            // 
            // txt_Key
            // 
            this.txt_Key.Location = new System.Drawing.Point(40, 7);
            this.txt_Key.Name = "txt_Key";
            this.txt_Key.Size = new System.Drawing.Size(400, 20);
            this.txt_Key.TabIndex = 0;
            // 
            // bt_Register
            // 
            this.bt_Register.Image = global::ModuleManager.Properties.Resources._3floppy_unmount_16x16;
            this.bt_Register.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Register.Location = new System.Drawing.Point(446, 5);
            this.bt_Register.Name = "bt_Register";
            this.bt_Register.Size = new System.Drawing.Size(85, 23);
            this.bt_Register.TabIndex = 1;
            this.bt_Register.Text = "Đăng ký";
            this.bt_Register.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Register.UseVisualStyleBackColor = true;
            this.bt_Register.Click += new System.EventHandler(this.bt_Register_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Danh sách module đã đăng ký";
            // 
            // lv_Register
            // 
            this.lv_Register.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_Register.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lv_Register.FullRowSelect = true;
            this.lv_Register.GridLines = true;
            this.lv_Register.Location = new System.Drawing.Point(3, 58);
            this.lv_Register.Name = "lv_Register";
            this.lv_Register.Size = new System.Drawing.Size(871, 405);
            this.lv_Register.TabIndex = 2;
            this.lv_Register.UseCompatibleStateImageBehavior = false;
            this.lv_Register.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Mã module";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Key";
            this.columnHeader2.Width = 500;
            // 
            // ModuleRegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.lv_Register);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bt_Register);
            this.Controls.Add(this.txt_Key);
            this.Controls.Add(this.label1);
            this.Name = "ModuleRegisterForm";
            this.Size = new System.Drawing.Size(891, 474);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Key;
        private System.Windows.Forms.Button bt_Register;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lv_Register;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
