namespace ModuleManager
{
    partial class FormSpaceHolder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_FormHolder = new System.Windows.Forms.Panel();
            this.lb_FunctionTitle = new System.Windows.Forms.Label();
            this.bt_ModuleRegister = new GenericCommandLink.CommandLink();
            this.bt_GroupManager = new GenericCommandLink.CommandLink();
            this.bt_AccountManager = new GenericCommandLink.CommandLink();
            this.headerPanel_FunctionButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel_FunctionButton
            // 
            this.headerPanel_FunctionButton.Controls.Add(this.bt_ModuleRegister);
            this.headerPanel_FunctionButton.Controls.Add(this.bt_AccountManager);
            this.headerPanel_FunctionButton.Controls.Add(this.bt_GroupManager);
            this.headerPanel_FunctionButton.Controls.Add(this.lb_FunctionTitle);
            this.headerPanel_FunctionButton.TabIndex = 1;
            // 
            // panel_FormHolder
            // 
            this.panel_FormHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_FormHolder.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_FormHolder.Location = new System.Drawing.Point(0, 72);
            this.panel_FormHolder.Name = "panel_FormHolder";
            this.panel_FormHolder.Size = new System.Drawing.Size(858, 417);
            this.panel_FormHolder.TabIndex = 0;
            // 
            // lb_FunctionTitle
            // 
            this.lb_FunctionTitle.AutoSize = true;
            this.lb_FunctionTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_FunctionTitle.Location = new System.Drawing.Point(34, 45);
            this.lb_FunctionTitle.Name = "lb_FunctionTitle";
            this.lb_FunctionTitle.Size = new System.Drawing.Size(220, 16);
            this.lb_FunctionTitle.TabIndex = 0;
            this.lb_FunctionTitle.Text = "Module Name - Function Name";
            // 
            // bt_ModuleRegister
            // 
            this.bt_ModuleRegister.BackColor = System.Drawing.Color.Transparent;
            this.bt_ModuleRegister.DescriptionText = "";
            this.bt_ModuleRegister.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_ModuleRegister.HeaderText = "Đăng ký module";
            this.bt_ModuleRegister.Image = global::ModuleManager.Properties.Resources.md_01_01_logo_on;
            this.bt_ModuleRegister.ImageVerticalAlign = GenericCommandLink.CommandLink.VerticalAlign.Center;
            this.bt_ModuleRegister.Location = new System.Drawing.Point(275, 7);
            this.bt_ModuleRegister.Name = "bt_ModuleRegister";
            this.bt_ModuleRegister.Size = new System.Drawing.Size(143, 30);
            this.bt_ModuleRegister.TabIndex = 0;
            this.bt_ModuleRegister.Click += new System.EventHandler(this.bt_ModuleRegister_Click);
            // 
            // bt_GroupManager
            // 
            this.bt_GroupManager.BackColor = System.Drawing.Color.Transparent;
            this.bt_GroupManager.DescriptionText = "";
            this.bt_GroupManager.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_GroupManager.HeaderText = "Nhóm người dùng";
            this.bt_GroupManager.Image = global::ModuleManager.Properties.Resources.md_01_02_logo_on;
            this.bt_GroupManager.ImageVerticalAlign = GenericCommandLink.CommandLink.VerticalAlign.Center;
            this.bt_GroupManager.Location = new System.Drawing.Point(118, 7);
            this.bt_GroupManager.Name = "bt_GroupManager";
            this.bt_GroupManager.Size = new System.Drawing.Size(151, 30);
            this.bt_GroupManager.TabIndex = 0;
            this.bt_GroupManager.Click += new System.EventHandler(this.bt_GroupManager_Click);
            // 
            // bt_AccountManager
            // 
            this.bt_AccountManager.BackColor = System.Drawing.Color.Transparent;
            this.bt_AccountManager.DescriptionText = "";
            this.bt_AccountManager.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_AccountManager.HeaderText = "Tài khoản";
            this.bt_AccountManager.Image = global::ModuleManager.Properties.Resources.md_01_03_logo_on;
            this.bt_AccountManager.ImageVerticalAlign = GenericCommandLink.CommandLink.VerticalAlign.Center;
            this.bt_AccountManager.Location = new System.Drawing.Point(3, 7);
            this.bt_AccountManager.Name = "bt_AccountManager";
            this.bt_AccountManager.Size = new System.Drawing.Size(109, 30);
            this.bt_AccountManager.TabIndex = 0;
            this.bt_AccountManager.Click += new System.EventHandler(this.bt_AccountManager_Click);
            // 
            // FormSpaceHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_FormHolder);
            this.Name = "FormSpaceHolder";
            this.Load += new System.EventHandler(this.FormSpaceHolder_Load);
            this.Controls.SetChildIndex(this.panel_FormHolder, 0);
            this.Controls.SetChildIndex(this.headerPanel_FunctionButton, 0);
            this.headerPanel_FunctionButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_FormHolder;
        private System.Windows.Forms.Label lb_FunctionTitle;
        private GenericCommandLink.CommandLink bt_ModuleRegister;
        private GenericCommandLink.CommandLink bt_AccountManager;
        private GenericCommandLink.CommandLink bt_GroupManager;


    }
}
