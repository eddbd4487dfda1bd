namespace ModuleManager.Functions.Forms
{
    partial class UserAccountManagerForm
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
            this.lvUser = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.bt_Delete = new System.Windows.Forms.Button();
            this.bt_ViewDetail = new System.Windows.Forms.Button();
            this.bt_Add = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvUser
            // 
            this.lvUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvUser.AutoArrange = false;
            this.lvUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lvUser.FullRowSelect = true;
            this.lvUser.GridLines = true;
            this.lvUser.Location = new System.Drawing.Point(3, 34);
            this.lvUser.Name = "lvUser";
            this.lvUser.Size = new System.Drawing.Size(871, 429);
            this.lvUser.TabIndex = 3;
            this.lvUser.UseCompatibleStateImageBehavior = false;
            this.lvUser.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Mã nhân viên";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tên nhân viên";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Ngày sinh";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Tên đăng nhập";
            this.columnHeader4.Width = 143;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Quê quán";
            this.columnHeader5.Width = 250;
            // 
            // bt_Delete
            // 
            this.bt_Delete.Image = global::ModuleManager.Properties.Resources.Delete_16x16;
            this.bt_Delete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Delete.Location = new System.Drawing.Point(165, 5);
            this.bt_Delete.Name = "bt_Delete";
            this.bt_Delete.Size = new System.Drawing.Size(75, 23);
            this.bt_Delete.TabIndex = 2;
            this.bt_Delete.Text = "Xóa";
            this.bt_Delete.UseVisualStyleBackColor = true;
            this.bt_Delete.Click += new System.EventHandler(this.bt_Delete_Click);
            // 
            // bt_ViewDetail
            // 
            this.bt_ViewDetail.Image = global::ModuleManager.Properties.Resources.Info_16x16;
            this.bt_ViewDetail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_ViewDetail.Location = new System.Drawing.Point(84, 5);
            this.bt_ViewDetail.Name = "bt_ViewDetail";
            this.bt_ViewDetail.Size = new System.Drawing.Size(75, 23);
            this.bt_ViewDetail.TabIndex = 1;
            this.bt_ViewDetail.Text = "Chi tiết";
            this.bt_ViewDetail.UseVisualStyleBackColor = true;
            this.bt_ViewDetail.Click += new System.EventHandler(this.bt_ViewDetail_Click);
            // 
            // bt_Add
            // 
            this.bt_Add.Image = global::ModuleManager.Properties.Resources.Add_16x16;
            this.bt_Add.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Add.Location = new System.Drawing.Point(3, 5);
            this.bt_Add.Name = "bt_Add";
            this.bt_Add.Size = new System.Drawing.Size(75, 23);
            this.bt_Add.TabIndex = 0;
            this.bt_Add.Text = "Thêm mới";
            this.bt_Add.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Add.UseVisualStyleBackColor = true;
            this.bt_Add.Click += new System.EventHandler(this.bt_Add_Click);
            // 
            // UserAccountManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.lvUser);
            this.Controls.Add(this.bt_Delete);
            this.Controls.Add(this.bt_ViewDetail);
            this.Controls.Add(this.bt_Add);
            this.Name = "UserAccountManagerForm";
            this.Size = new System.Drawing.Size(891, 474);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_Add;
        private System.Windows.Forms.Button bt_ViewDetail;
        private System.Windows.Forms.Button bt_Delete;
        private System.Windows.Forms.ListView lvUser;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
    }
}
