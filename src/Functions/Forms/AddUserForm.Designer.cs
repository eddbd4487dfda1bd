namespace ModuleManager.Functions.Forms
{
    partial class AddUserForm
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
            this.bt_UserManager = new System.Windows.Forms.Button();
            this.bt_Save = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_FullName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtp_Birthday = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbb_Group = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // bt_UserManager
            // 
            this.bt_UserManager.Image = global::ModuleManager.Properties.Resources.Close_16x16;
            this.bt_UserManager.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_UserManager.Location = new System.Drawing.Point(3, 5);
            this.bt_UserManager.Name = "bt_UserManager";
            this.bt_UserManager.Size = new System.Drawing.Size(153, 23);
            this.bt_UserManager.TabIndex = 7;
            this.bt_UserManager.Text = "Danh sách người dùng";
            this.bt_UserManager.UseVisualStyleBackColor = true;
            this.bt_UserManager.Click += new System.EventHandler(this.bt_UserManager_Click);
            // 
            // bt_Save
            // 
            this.bt_Save.Image = global::ModuleManager.Properties.Resources._3floppy_unmount_16x16;
            this.bt_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Save.Location = new System.Drawing.Point(162, 5);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(75, 23);
            this.bt_Save.TabIndex = 6;
            this.bt_Save.Text = "Lưu";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 45);
            this.label1.Name = "label1";
            this.label1.Text = "Họ tên nhân viên";
            // 
            // txt_FullName
            // 
            this.txt_FullName.Location = new System.Drawing.Point(110, 42);
            this.txt_FullName.Name = "txt_FullName";
            this.txt_FullName.Size = new System.Drawing.Size(250, 20);
            this.txt_FullName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Text = "Ngày sinh";
            // 
            // dtp_Birthday
            // 
            this.dtp_Birthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_Birthday.Location = new System.Drawing.Point(110, 68);
            this.dtp_Birthday.Name = "dtp_Birthday";
            this.dtp_Birthday.Size = new System.Drawing.Size(120, 20);
            this.dtp_Birthday.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 97);
            this.label3.Name = "label3";
            this.label3.Text = "Quê quán";
            // 
            // txt_Address
            // 
            this.txt_Address.Location = new System.Drawing.Point(110, 94);
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(250, 20);
            this.txt_Address.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 123);
            this.label4.Name = "label4";
            this.label4.Text = "Tên đăng nhập";
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(110, 120);
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(150, 20);
            this.txt_UserName.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 149);
            this.label5.Name = "label5";
            this.label5.Text = "Mật khẩu";
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(110, 146);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(150, 20);
            this.txt_Password.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 175);
            this.label6.Name = "label6";
            this.label6.Text = "Nhóm người dùng";
            // 
            // cbb_Group
            // 
            this.cbb_Group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_Group.Location = new System.Drawing.Point(110, 172);
            this.cbb_Group.Name = "cbb_Group";
            this.cbb_Group.Size = new System.Drawing.Size(150, 21);
            this.cbb_Group.TabIndex = 5;
            // 
            // AddUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.cbb_Group);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_UserName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_Address);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtp_Birthday);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_FullName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bt_Save);
            this.Controls.Add(this.bt_UserManager);
            this.Name = "AddUserForm";
            this.Size = new System.Drawing.Size(891, 474);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bt_UserManager;
        private System.Windows.Forms.Button bt_Save;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_FullName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtp_Birthday;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_UserName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbb_Group;
    }
}
