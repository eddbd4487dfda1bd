/*
 * A user-group administration panel that lists groups on the left and, for the selected group,
 * shows its name, description, state and a tree of module and function rows with an access level
 * and note per function. LoadData fills group_list, module_list and the state combo, then
 * LoadGroupData rebuilds the list and LoadGroupInfor shows the selected group, which in turn
 * rebuilds the permission tree through LoadPermissionData. Add and Modify switch to edit mode
 * through EnableControls and set group_entity and InsertOrUpdate. Save checks the input and then
 * calls InsertGroup or UpdateGroup, both of which read permissions back from the Tags stored on
 * the tree's rows. Monitor events reload the lists after group or license-key changes so the view
 * follows the stored data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseImplementModule.Commons.Forms;
using Communication.Commons.Defines;
using Entities;
using Entities.PrimaryKeys;
using Monitors.Events;
using SupportLibrary.Forms;
using Translator;

namespace ModuleManager.Functions.Forms
{
    /// <summary>
    /// Uses the inherited Monitor, Module, Function and FunctionID members.
    /// </summary>
    public class GroupManagerForm : BaseForm
    {
        /// <summary>
        /// Sub-item 0 of a function row carries its FunctionEntity in Tag; the save methods read it
        /// back from there.
        /// </summary>
        private const int FUNCTION_COLUMN = 0;
        /// <summary>
        /// Sub-item 2 of a function row shows the level name and carries the chosen
        /// Access_LevelEntity in Tag, and it uses the combo editor; a row with a null Tag here is
        /// skipped on save.
        /// </summary>
        private const int ACCESSLEVEL_COLUMN = 2;
        /// <summary>
        /// Sub-item 3 uses the text box editor, and its text becomes the permission's Description
        /// on save.
        /// </summary>
        private const int ACCESSLEVELDESCRIPTION_COLUMN = 3;
        /// <summary>
        /// Owns imageList1, which holds the tree's images and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bt_Add;
        private System.Windows.Forms.Button bt_Modify;
        private System.Windows.Forms.Button bt_Delete;
        /// <summary>
        /// Single-select group list; each item's Tag is the GroupEntity that LoadGroupInfor, Modify
        /// and Delete read.
        /// </summary>
        private ListViewSorter.ExListViewSorter lv_Group;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txt_Description;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Two-level tree: one row per module with its displayed functions as child rows.
        /// </summary>
        private System.Windows.Forms.TreeListView tlv_Permission;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.TextBox txt_GroupName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_GroupID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_Save;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Bound in LoadGroupState to three fixed entries whose Value is an int.
        /// </summary>
        private System.Windows.Forms.ComboBox cbb_GroupState;

        /// <summary>
        /// Giai phong nguon tai nguyen
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; the base call handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Replaced as a whole by LoadDataGroupList and kept unchanged if that call fails; read by
        /// LoadGroupData, by CheckDataInput for the duplicate-name check and by the neighbour
        /// search after a delete.
        /// </summary>
        private IList<GroupEntity> group_list = new List<GroupEntity>();
        /// <summary>
        /// Modules allowed by the current license key, each with its functions in FKFunctionModule;
        /// LoadPermissionData builds the tree from it.
        /// </summary>
        private IList<ModuleEntity> module_list = new List<ModuleEntity>();
        /// <summary>
        /// Reloaded on every LoadPermissionData call through LoadAccessLevelSetting; it feeds the
        /// combo editor and lets AfterLabelEdit turn a typed name back into an entity.
        /// </summary>
        private IList<Access_LevelEntity> al_list = new List<Access_LevelEntity>();
        private GroupEntity group_entity = null; //Tham chieu toi nhóm hien hanh
        private bool InsertOrUpdate = false; //false la insert, true la update

        /// <summary>
        /// Set by the editors and by module-level label edits; Cancel reloads from storage only
        /// when it is true, and then clears it.
        /// </summary>
        private bool editLevel = false;

        public GroupManagerForm()
        {
            InitializeComponent();
            this.FunctionID = Commons.Constants.GROUP_MANAGER_FUNCTION_ID;
        }

        /// <summary>
        /// Subscribes to the group insert, update and delete events and the license-key insert and
        /// update events, then lets the base class do its own hookup.
        /// </summary>
        public override void connectHandler()
        {
            this.Monitor.OnInsertGroup +=new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnInsertGroup);
            this.Monitor.OnUpdateGroup += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnUpdateGroup);
            this.Monitor.OnDeleteGroup += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnDeleteGroup);

            this.Monitor.OnInsertLicenseKey += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnInsertLicenseKey);
            this.Monitor.OnUpdateLicenseKey += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnUpdateLicenseKey);

            base.connectHandler();
        }

        /// <summary>
        /// The order matters: LoadGroupData reads group_list, LoadGroupInfor looks up the state
        /// combo's entries, and the permission tree reads module_list, so all three are loaded
        /// first.
        /// </summary>
        public override void LoadData()
        {
            // The form opens in view mode, with the list and toolbar active and the editors
            // locked.
            this.EnableControls(false);

            this.LoadDataGroupList();
            this.LoadDataModuleList();
            this.LoadGroupState();

            // Id 0 selects the group with Id 0 if there is one and otherwise falls back to the
            // first item.
            this.LoadGroupData(0);
            this.LoadGroupInfor();

            // When a user is logged in, the window caption shows that user's full name and group
            // name in place of this form's own text.
            if (this.Module.Mainframe.getUser() != null)
            {
                this.Text = "";
                this.Module.Mainframe.setCaptionWindow("Tài khoản: " + this.Module.Mainframe.getUser().Employee.FullName
                    + "(" + this.Module.Mainframe.getUser().Group.GroupName + ")");
            }
        }

        /// <summary>
        /// Reloads the groups and selects the newly inserted one, which also redraws its details
        /// and permissions.
        /// </summary>
        private void Monitor_OnInsertGroup(DataChangedEvent e)
        {
            this.LoadDataGroupList();
            GroupEntity g_entity = e.Entity as GroupEntity;
            this.LoadGroupData(g_entity.Id);
            this.LoadGroupInfor();
        }

        /// <summary>
        /// Same refresh as for an insert, with the updated group left selected.
        /// </summary>
        private void Monitor_OnUpdateGroup(DataChangedEvent e)
        {
            this.LoadDataGroupList();
            GroupEntity g_entity = e.Entity as GroupEntity;
            this.LoadGroupData(g_entity.Id);
            this.LoadGroupInfor();
        }

        /// <summary>
        /// Reloads the groups and then selects the group whose Id is the nearest one below the
        /// deleted Id, or the first group when no Id is lower.
        /// </summary>
        private void Monitor_OnDeleteGroup(DataChangedEvent e)
        {
            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IPermissionServices p_service = fac.CreatePermissionServices();

            //Tải lại tất cả các nhóm
            this.LoadDataGroupList();

            GroupEntity g_entity = e.Entity as GroupEntity;

            // The search starts from the first group. Example: after deleting 5 from [1,3,8], k
            // starts at 4 with id 1; 1 gives 4, which is not smaller; 3 gives 2, so k=2 and id=3;
            // 8 stops the loop; group 3 is chosen.
            int k = g_entity.Id - this.group_list[0].Id; int id = this.group_list[0].Id;

            // Tìm kiếm nhóm có ID gần nhất với số bị xóa
            for (int m = 0; m < this.group_list.Count; m++)
            {
                if (this.group_list[m].Id < g_entity.Id)
                {
                    if ((g_entity.Id - this.group_list[m].Id) < k)
                    {
                        k = g_entity.Id - this.group_list[m].Id;
                        id = this.group_list[m].Id;
                    }
                }
                else
                    break;
            }
            // A failed lookup is only reported here, and the list is redrawn with id either way.
            try
            {
                //Tìm lại nhóm để hiển thị
                g_entity = p_service.SelectGroupById(id);
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            this.LoadGroupData(id);
            this.LoadGroupInfor();
        }

        /// <summary>
        /// A license-key change can change which modules are allowed, so the module list is
        /// reloaded and the permission tree is rebuilt for the selected group.
        /// </summary>
        private void Monitor_OnInsertLicenseKey(DataChangedEvent e)
        {
            this.LoadDataModuleList();
            this.LoadGroupInfor();
        }
        private void Monitor_OnUpdateLicenseKey(DataChangedEvent e)
        {
            this.LoadDataModuleList();
            this.LoadGroupInfor();
        }

        /// <summary>
        /// Tai danh sach nhom
        /// </summary>
        private void LoadDataGroupList()
        {
            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IPermissionServices p_service = fac.CreatePermissionServices();
            try
            {
                // The true argument is passed through to the service as it stands.
                this.group_list = p_service.SelectAllGroup(true);
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            this.lv_Group.ReSort();
        }

        /// <summary>
        /// Tai danh sach module theo license key
        /// </summary>
        private void LoadDataModuleList()
        {
            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IModuleComponentServices mc_service = fac.CreateModuleComponentServices();
            // Read outside the try block, so a failure here is not turned into a message box.
            IList<Communication.Module.IModule> lk_modules = this.Module.Mainframe.getListModuleByLicenseKey();
            try
            {
                this.module_list = mc_service.SelectAllModuleByLicenseKey(lk_modules, false);
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Load combobox tinh trang nhom
        /// </summary>
        private void LoadGroupState()
        {
            // Three fixed state entries with values 1, 2 and 3; InsertGroup and UpdateGroup cast
            // SelectedValue to int, which works because ValueMember points at this int Value.
            List<Entities.Commons.GroupEntity> state_list = new List<Entities.Commons.GroupEntity>();
            state_list.Add(new Entities.Commons.GroupEntity("Quản trị", 1));
            state_list.Add(new Entities.Commons.GroupEntity("Bác sĩ", 2));
            state_list.Add(new Entities.Commons.GroupEntity("Thư ký", 3));
            this.cbb_GroupState.DisplayMember = "Name";
            this.cbb_GroupState.ValueMember = "Value";
            // DataSource is set last, after DisplayMember and ValueMember, so the binding uses
            // those members.
            this.cbb_GroupState.DataSource = state_list;
        }

        /// <summary>
        /// Designer layout. It also wires list selection to LoadGroupInfor, the tree's label-edit
        /// events and the five button clicks, and it makes txt_GroupID read-only in every mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupManagerForm));
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.lv_Group = new ListViewSorter.ExListViewSorter();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbb_GroupState = new System.Windows.Forms.ComboBox();
            this.txt_Description = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tlv_Permission = new System.Windows.Forms.TreeListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.txt_GroupName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_GroupID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_Save = new System.Windows.Forms.Button();
            this.bt_Delete = new System.Windows.Forms.Button();
            this.bt_Modify = new System.Windows.Forms.Button();
            this.bt_Add = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_Group
            // 
            this.lv_Group.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lv_Group.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lv_Group.FullRowSelect = true;
            this.lv_Group.HideSelection = false;
            this.lv_Group.Location = new System.Drawing.Point(3, 64);
            this.lv_Group.MultiSelect = false;
            this.lv_Group.Name = "lv_Group";
            this.lv_Group.Size = new System.Drawing.Size(237, 428);
            this.lv_Group.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lv_Group.TabIndex = 3;
            this.lv_Group.UseCompatibleStateImageBehavior = false;
            this.lv_Group.View = System.Windows.Forms.View.Details;
            this.lv_Group.SelectedIndexChanged += new System.EventHandler(this.lv_Group_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Mã nhóm";
            this.columnHeader1.Width = 68;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tên nhóm";
            this.columnHeader2.Width = 164;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Danh sách nhóm người dùng";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbb_GroupState);
            this.groupBox1.Controls.Add(this.txt_Description);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tlv_Permission);
            this.groupBox1.Controls.Add(this.txt_GroupName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txt_GroupID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.bt_Cancel);
            this.groupBox1.Controls.Add(this.bt_Save);
            this.groupBox1.Location = new System.Drawing.Point(246, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(619, 428);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Thông tin nhóm";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(183, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Nhóm";
            // 
            // cbb_GroupState
            // 
            this.cbb_GroupState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_GroupState.FormattingEnabled = true;
            this.cbb_GroupState.Location = new System.Drawing.Point(224, 29);
            this.cbb_GroupState.Name = "cbb_GroupState";
            this.cbb_GroupState.Size = new System.Drawing.Size(121, 21);
            this.cbb_GroupState.TabIndex = 1;
            // 
            // txt_Description
            // 
            this.txt_Description.Location = new System.Drawing.Point(77, 84);
            this.txt_Description.MaxLength = 100;
            this.txt_Description.Multiline = true;
            this.txt_Description.Name = "txt_Description";
            this.txt_Description.Size = new System.Drawing.Size(268, 50);
            this.txt_Description.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Mô tả";
            // 
            // tlv_Permission
            // 
            this.tlv_Permission.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlv_Permission.AutoArrange = false;
            this.tlv_Permission.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.tlv_Permission.Comparer = treeListViewItemCollectionComparer1;
            this.tlv_Permission.HideSelection = false;
            this.tlv_Permission.Location = new System.Drawing.Point(6, 140);
            this.tlv_Permission.Name = "tlv_Permission";
            this.tlv_Permission.Size = new System.Drawing.Size(607, 251);
            this.tlv_Permission.SmallImageList = this.imageList1;
            this.tlv_Permission.TabIndex = 4;
            this.tlv_Permission.UseCompatibleStateImageBehavior = false;
            this.tlv_Permission.AfterLabelEdit += new System.Windows.Forms.TreeListViewLabelEditEventHandler(this.tlv_Permission_AfterLabelEdit);
            this.tlv_Permission.BeforeLabelEdit += new System.Windows.Forms.TreeListViewBeforeLabelEditEventHandler(this.tlv_Permission_BeforeLabelEdit);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Mã";
            this.columnHeader3.Width = 118;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Tên";
            this.columnHeader4.Width = 229;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Quyền";
            this.columnHeader5.Width = 75;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Mô tả";
            this.columnHeader6.Width = 179;
            // 
            // txt_GroupName
            // 
            this.txt_GroupName.Location = new System.Drawing.Point(77, 58);
            this.txt_GroupName.MaxLength = 50;
            this.txt_GroupName.Name = "txt_GroupName";
            this.txt_GroupName.Size = new System.Drawing.Size(268, 20);
            this.txt_GroupName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Tên nhóm";
            // 
            // txt_GroupID
            // 
            this.txt_GroupID.Location = new System.Drawing.Point(77, 29);
            this.txt_GroupID.MaxLength = 8;
            this.txt_GroupID.Name = "txt_GroupID";
            this.txt_GroupID.ReadOnly = true;
            this.txt_GroupID.Size = new System.Drawing.Size(100, 20);
            this.txt_GroupID.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Mã nhóm";
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Cancel.Image = global::ModuleManager.Properties.Resources.Cancel_16x16;
            this.bt_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Cancel.Location = new System.Drawing.Point(538, 397);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_Cancel.TabIndex = 6;
            this.bt_Cancel.Text = "Hủy bỏ";
            this.bt_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // bt_Save
            // 
            this.bt_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Save.Image = global::ModuleManager.Properties.Resources._3floppy_unmount_16x16;
            this.bt_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Save.Location = new System.Drawing.Point(457, 397);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(75, 23);
            this.bt_Save.TabIndex = 5;
            this.bt_Save.Text = "Cập nhật";
            this.bt_Save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // bt_Delete
            // 
            this.bt_Delete.Image = global::ModuleManager.Properties.Resources.Delete_16x16;
            this.bt_Delete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Delete.Location = new System.Drawing.Point(165, 12);
            this.bt_Delete.Name = "bt_Delete";
            this.bt_Delete.Size = new System.Drawing.Size(75, 23);
            this.bt_Delete.TabIndex = 2;
            this.bt_Delete.Text = "Xóa";
            this.bt_Delete.UseVisualStyleBackColor = true;
            this.bt_Delete.Click += new System.EventHandler(this.bt_Delete_Click);
            // 
            // bt_Modify
            // 
            this.bt_Modify.Image = global::ModuleManager.Properties.Resources.Pen_16x16;
            this.bt_Modify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Modify.Location = new System.Drawing.Point(84, 12);
            this.bt_Modify.Name = "bt_Modify";
            this.bt_Modify.Size = new System.Drawing.Size(75, 23);
            this.bt_Modify.TabIndex = 1;
            this.bt_Modify.Text = "Sửa";
            this.bt_Modify.UseVisualStyleBackColor = true;
            this.bt_Modify.Click += new System.EventHandler(this.bt_Modify_Click);
            // 
            // bt_Add
            // 
            this.bt_Add.Image = global::ModuleManager.Properties.Resources.Add_16x16;
            this.bt_Add.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Add.Location = new System.Drawing.Point(3, 12);
            this.bt_Add.Name = "bt_Add";
            this.bt_Add.Size = new System.Drawing.Size(75, 23);
            this.bt_Add.TabIndex = 0;
            this.bt_Add.Text = "Thêm mới";
            this.bt_Add.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Add.UseVisualStyleBackColor = true;
            this.bt_Add.Click += new System.EventHandler(this.bt_Add_Click);
            // 
            // GroupManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lv_Group);
            this.Controls.Add(this.bt_Delete);
            this.Controls.Add(this.bt_Modify);
            this.Controls.Add(this.bt_Add);
            this.Name = "GroupManagerForm";
            this.Size = new System.Drawing.Size(868, 512);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Load data 2 bang Nhom quyen va chinh sua quyen
        /// </summary>
        public void LoadGroupData(int id)
        {
            // Rebuilds the list from group_list and selects the entry whose Id equals id, falling
            // back to the first entry.
            this.lv_Group.Items.Clear();
            // With no groups the list stays empty, and LoadGroupInfor then returns early.
            if (group_list.Count == 0)
                return;
            ListViewItem lv_Item = null;
            for (int i = 0; i < group_list.Count; i++)
            {
                string[] s_data = new string[2];
                // Column 0 shows the Id formatted by FunctionCommon.IntIdToString, and column 1
                // shows the name.
                s_data[0] = FunctionCommon.IntIdToString(group_list[i].Id);
                s_data[1] = group_list[i].GroupName;
                lv_Item = new ListViewItem(s_data);
                lv_Item.Tag = group_list[i];
                this.lv_Group.Items.Add(lv_Item);
                // Selecting an item raises the list's SelectedIndexChanged, which runs
                // LoadGroupInfor as well.
                if (group_list[i].Id == id)
                    this.lv_Group.Items[i].Selected = true;
            }
            // Runs when no Id matched, for example the 0 passed by LoadData or an Id that is no
            // longer in the list.
            if (this.lv_Group.SelectedItems.Count == 0)
                this.lv_Group.Items[0].Selected = true;
        }

        /// <summary>
        /// Load thong tin cua group
        /// </summary>
        public void LoadGroupInfor()
        {
            // Shows the selected group's fields and state, then rebuilds its permission tree.
            GroupEntity g_entity = null;
            if (this.lv_Group.Items.Count == 0)
                return;
            if (this.lv_Group.SelectedItems.Count == 0)
                return;
            g_entity = this.lv_Group.SelectedItems[0].Tag as GroupEntity;
            txt_GroupID.Text = FunctionCommon.IntIdToString(g_entity.Id);
            txt_GroupName.Text = g_entity.GroupName;
            txt_Description.Text = g_entity.Description;

            #region Hien thi tinh trang ket hop tung nhom
            Entities.Commons.GroupEntity g_state_unit = null;
            // Selects the combo entry whose Value equals the group's GroupState; when none
            // matches, the combo keeps its previous selection.
            for (int i = 0; i < this.cbb_GroupState.Items.Count; i++)
            {
                g_state_unit = this.cbb_GroupState.Items[i]
                    as Entities.Commons.GroupEntity;
                if (g_state_unit == null)
                {
                    continue;
                }
                else if (g_state_unit.Value == g_entity.GroupState)
                {
                    this.cbb_GroupState.SelectedItem = g_state_unit;
                    break;
                }
            }
            #endregion

            // The permission tree is rebuilt each time the selection changes, so any unsaved tree
            // edits are dropped.
            LoadPermissionData(g_entity);
        }
        /// <summary>
        /// Load Permission cua nhom vao 2 bang Chuc nang - quyen
        /// </summary>
        public void LoadPermissionData(GroupEntity g_entity)
        {
            // Clears the tree and installs fresh editors and levels, then adds one row per module
            // and a child row for each displayed function, filled with the group's stored
            // permission. A null g_entity, as in Add mode, leaves every level blank.
            this.tlv_Permission.Items.Clear();
            this.LoadAccessLevelSetting();

            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IPermissionServices p_service = fac.CreatePermissionServices();

            try
            {
                ModuleEntity m_entity = null;
                FunctionEntity f_entity = null;
                Access_LevelEntity al_entity = null;
                Group_PermissionEntity gp_entity = null;
                IList<FunctionEntity> f_list = null;
                TreeListViewItem m_item = null;
                TreeListViewItem f_item = null;
                // With no module list the tree stays empty, and both save methods then collect no
                // permissions.
                if (this.module_list == null)
                    return;
                for (int i = 0; i < this.module_list.Count; i++)
                {
                    m_entity = this.module_list[i];
                    f_list = m_entity.FKFunctionModule;
                    m_item = new TreeListViewItem(m_entity.Id, 1);
                    // Module rows are expanded so their function rows show at once.
                    m_item.Expand();
                    m_item.SubItems.Add(m_entity.ModuleName);
                    // The empty sub-items give module rows the same four columns as function rows.
                    m_item.SubItems.Add("");
                    m_item.SubItems.Add("");
                    m_item.Tag = m_entity;
                    this.tlv_Permission.Items.Add(m_item);

                    if (f_list == null)
                        continue;

                    for (int j = 0; j < f_list.Count; j++)
                    {
                        // Functions with Displayed equal to 0 get no row, so the save methods
                        // never produce permissions for them.
                        if (f_list[j].Displayed != 0)
                        {
                            f_entity = f_list[j];
                            if (g_entity != null)
                            {
                                // One service call per function row, looking up the permission by
                                // group Id and function Id.
                                gp_entity = p_service.SelectGroup_PermissionById(g_entity.Id, f_entity.Id);
                            }
                            else
                                gp_entity = null;

                            f_item = new TreeListViewItem(f_entity.Id, 3);
                            f_item.SubItems.Add(f_entity.FunctionName);
                            if (gp_entity != null)
                            {
                                al_entity = gp_entity.AccessLevel;
                                f_item.SubItems.Add(al_entity.AccessLevelName);
                                f_item.SubItems.Add(gp_entity.Description);
                                // This Tag, not the displayed text, is what the save methods use
                                // as the chosen level.
                                f_item.SubItems[ACCESSLEVEL_COLUMN].Tag = al_entity;
                            }
                            else
                            {
                                f_item.SubItems.Add("");
                                f_item.SubItems.Add("");
                                f_item.SubItems[ACCESSLEVEL_COLUMN].Tag = null;
                            }
                            f_item.SubItems[FUNCTION_COLUMN].Tag = f_entity;
                            // The row Tag holds the stored permission or null;
                            // UpdatePermissionForGroup reuses it when it is present.
                            f_item.Tag = gp_entity;
                            m_item.Items.Add(f_item);
                        }
                    }
                }
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Load combobox vao chi tiet Access_Level
        /// </summary>
        private void LoadAccessLevelSetting()
        {
            // A new combo is built on every call, bound to al_list with ValueMember "Handle" and
            // given to the tree as the editor for column 2; a new text box becomes the editor for
            // column 3.
            ComboBox cbb_AccessLevel = new ComboBox();
            cbb_AccessLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // Both editors only set editLevel, which decides whether Cancel reloads from storage.
            cbb_AccessLevel.SelectedIndexChanged += new System.EventHandler(this.cbb_SelectedIndexChanged);

            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IModuleComponentServices mc_service = fac.CreateModuleComponentServices();
            try
            {
                this.al_list = mc_service.SelectAllAccessLevel();
                cbb_AccessLevel.DisplayMember = "AccessLevelName";
                cbb_AccessLevel.ValueMember = "Handle";
                cbb_AccessLevel.DataSource = this.al_list;
                this.tlv_Permission.setEditor(ACCESSLEVEL_COLUMN, cbb_AccessLevel);

                TextBox t_Box = new TextBox();
                t_Box.TextChanged += new System.EventHandler(this.textbox_TextChanged);
                this.tlv_Permission.setEditor(ACCESSLEVELDESCRIPTION_COLUMN, t_Box);
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Thay doi chuoi combobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Keeps the selected value, the level's Handle, in the combo's own Tag.
            ComboBox cbb = (ComboBox)sender;
            cbb.Tag = cbb.SelectedValue;
            this.editLevel = true;
        }

        private void textbox_TextChanged(object sender, System.EventArgs e)
        {
            this.editLevel = true;
        }
        /// <summary>
        /// Thay doi item cua listview group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lv_Group_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each change of list selection redraws the detail fields and the permission tree.
            this.LoadGroupInfor();
        }

        private void tlv_Permission_BeforeLabelEdit(object sender, TreeListViewBeforeLabelEditEventArgs e)
        {
        }
        
        /// <summary>
        /// Kiem tra neu nguoi dung dien thay doi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlv_Permission_AfterLabelEdit(object sender, TreeListViewLabelEditEventArgs e)
        {
            // When the edited row is a top-level module row, the typed label is copied to the
            // level column of every function row under it, which sets one level for the whole
            // module; for function rows this handler changes nothing.
            string label = e.Label;
            Access_LevelEntity al_entity = null;

            // The scan stops at the first level whose name equals the edited label; al_entity stays
            // null when none does.
            for (int i = 0; i < al_list.Count; i++)
            {
                if (al_list[i].AccessLevelName == label)
                {
                    al_entity = al_list[i];
                    break;
                }
            }
            // Reads the parent and text of the first selected row; a null parent marks a module
            // row.
            object parent = this.tlv_Permission.SelectedItems[0].Parent;
            string itemText = this.tlv_Permission.SelectedItems[0].Text;
            if ((parent == null) && (itemText != ""))
            {
                TreeListViewItem f_item_p = new TreeListViewItem();
                TreeListViewItem f_item_temp = new TreeListViewItem();
                for (int count = 0; count < this.tlv_Permission.Items.Count; count++)
                {
                    // The module row is found by its text, and only the first row with that text
                    // is updated.
                    if (this.tlv_Permission.Items[count].Text == itemText)
                    {
                        f_item_p = this.tlv_Permission.Items[count];
                        if (f_item_p == null)
                            break;
                        for (int i = 0; i < f_item_p.Items.Count; i++)
                        {
                            f_item_temp = f_item_p.Items[i];
                            if (f_item_temp == null)
                                continue;
                            f_item_temp.SubItems[ACCESSLEVEL_COLUMN].Text = label;
                            // When the label matches no level name, the children get the new text
                            // but keep their old level Tag. Example: typing a name not in al_list
                            // changes only what the rows show, not what is saved.
                            if (al_entity != null)
                                f_item_temp.SubItems[ACCESSLEVEL_COLUMN].Tag = al_entity;
                        }
                        break;
                    }
                }
                editLevel = true;
            }
        }

        /// <summary>
        /// Update Permisstion cho group khi trong che do them moi
        /// </summary>
        /// <returns></returns>
        public IList<Group_PermissionEntity> UpdatePermissionForNewGroup()
        {
            // Collects a permission for every function row that has both a level Tag and a
            // function Tag; rows without a level are left out.
            FunctionEntity f_entity = null;
            Access_LevelEntity al_entity = null;
            Group_PermissionEntity gp_entity = null;
            TreeListViewItem f_item_p = new TreeListViewItem();
            TreeListViewItem f_item_temp = new TreeListViewItem();
            IList<Group_PermissionEntity> gp_list = new List<Group_PermissionEntity>();
            try
            {
                for (int count = 0; count < this.tlv_Permission.Items.Count; count++)
                {
                    f_item_p = this.tlv_Permission.Items[count];
                    if (f_item_p == null)
                        continue;
                    for (int i = 0; i < f_item_p.Items.Count; i++)
                    {
                        f_item_temp = f_item_p.Items[i];
                        if (f_item_temp == null)
                            continue;
                        al_entity = f_item_temp.SubItems[ACCESSLEVEL_COLUMN].Tag as Access_LevelEntity;
                        f_entity = f_item_temp.SubItems[FUNCTION_COLUMN].Tag as FunctionEntity;
                        gp_entity = f_item_temp.Tag as Group_PermissionEntity;

                        if ((al_entity != null) && (f_entity != null))
                        {
                            // In Add mode group_entity is null, so a new permission holding only
                            // Function, AccessLevel and Description is built for each row.
                            if (this.group_entity == null)
                            {
                                gp_entity = new Group_PermissionEntity();
                                gp_entity.Function = f_entity;
                            }
                            gp_entity.AccessLevel = al_entity;
                            gp_entity.Description = f_item_temp.SubItems[ACCESSLEVELDESCRIPTION_COLUMN].Text;
                            gp_list.Add(gp_entity);
                        }
                    }
                }
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return gp_list;
        }

        /// <summary>
        /// Update Permisstion cho group khi trong che do update
        /// </summary>
        /// <returns></returns>
        public IList<Group_PermissionEntity> UpdatePermissionForGroup()
        {
            // For an existing group, turns each function row that has a level into a permission
            // keyed by the group Id and the function Id, reusing the loaded permission object when
            // the row has one.
            FunctionEntity f_entity = null;
            Access_LevelEntity al_entity = null;
            Group_PermissionEntity gp_entity = null;
            TreeListViewItem f_item_p = new TreeListViewItem();
            TreeListViewItem f_item_temp = new TreeListViewItem();
            IList<Group_PermissionEntity> gp_list = new List<Group_PermissionEntity>();

            Group_PermissionPK gp_PK = null;

            try
            {
                for (int count = 0; count < this.tlv_Permission.Items.Count; count++)
                {
                    f_item_p = this.tlv_Permission.Items[count];
                    if (f_item_p == null)
                        continue;
                    for (int i = 0; i < f_item_p.Items.Count; i++)
                    {
                        f_item_temp = f_item_p.Items[i];
                        if (f_item_temp == null)
                            continue;
                        al_entity = f_item_temp.SubItems[ACCESSLEVEL_COLUMN].Tag as Access_LevelEntity;
                        f_entity = f_item_temp.SubItems[FUNCTION_COLUMN].Tag as FunctionEntity;

                        if ((al_entity != null) && (f_entity != null))
                        {
                            gp_entity = f_item_temp.Tag as Group_PermissionEntity;
                            if (gp_entity == null)
                                gp_entity = new Group_PermissionEntity();

                            gp_PK = new Group_PermissionPK();
                            // Needs group_entity, which Modify sets before this is reached through
                            // Save.
                            gp_PK.GroupID = this.group_entity.Id;
                            gp_PK.FunctionID = f_entity.Id;
                            gp_entity.Id = gp_PK;
                            gp_entity.Group = this.group_entity; //update
                            gp_entity.Function = f_entity;
                            gp_entity.AccessLevel = al_entity;
                            gp_entity.Description =
                                f_item_temp.SubItems[ACCESSLEVELDESCRIPTION_COLUMN].Text;
                            gp_list.Add(gp_entity);
                        }
                    }
                }
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return gp_list;
        }

        /// <summary>
        /// Insert nhom vao Database
        /// </summary>
        private void InsertGroup()
        {
            // Builds the new group from the form fields and passes it with the permissions from
            // the tree to one service call.
            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IModuleComponentServices mc_service = fac.CreateModuleComponentServices();
            try
            {
                GroupEntity g_entity_new = new GroupEntity();
                g_entity_new.GroupName = txt_GroupName.Text;
                g_entity_new.Description = txt_Description.Text;

                // The int cast relies on the combo being bound to the int Value entries from
                // LoadGroupState.
                g_entity_new.GroupState = (int)this.cbb_GroupState.SelectedValue;

                g_entity_new.FKUserGroup = null;
                g_entity_new.Group_PermissionListByGroupID = null;
                // The permissions are read from the tree at save time, so they reflect the levels
                // currently shown.
                mc_service.InsertGroupWithGroupPermissionList(g_entity_new, this.UpdatePermissionForNewGroup());
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Update thong tin TableGroup va Permission
        /// </summary>
        private void UpdateGroup()
        {
            // Saves the edited fields and permissions. Rows matching a stored permission are
            // updated; the others are inserted first and then added to the group's list, which
            // goes to UpdateGroup.
            ISevicesLib.Factories.AbstractServiceFactory fac =
                ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IModuleComponentServices mc_service = fac.CreateModuleComponentServices();
            ISevicesLib.IPermissionServices p_service = fac.CreatePermissionServices();

            IList<Group_PermissionEntity> gp_list = new List<Group_PermissionEntity>();
            IList<Group_PermissionEntity> temp_list = new List<Group_PermissionEntity>();
            IList<Group_PermissionEntity> update_list = new List<Group_PermissionEntity>();

            // group_entity is the object in the selected list item's Tag, so these changes show on
            // that item before the service call is made.
            group_entity.GroupName = this.txt_GroupName.Text;
            group_entity.Description = this.txt_Description.Text;

            group_entity.GroupState = (int)this.cbb_GroupState.SelectedValue;

            group_entity.FKUserGroup = null;

            try
            {
                gp_list = p_service.SelectGroup_PermissionByGroupIDWithAccessLevel(this.group_entity.Id);
                temp_list = UpdatePermissionForGroup();

                // Splits the tree's permissions by key. Example: stored permissions exist for
                // functions 10 and 11, and the tree has levels for 10 and 12; then 10 goes to
                // update_list and 12 stays in temp_list as new.
                for (int i = 0; i < gp_list.Count; i++)
                {
                    for (int j = 0; j < temp_list.Count; j++)
                    {
                        if ((gp_list[i].Id.GroupID == temp_list[j].Id.GroupID)
                            && (gp_list[i].Id.FunctionID == temp_list[j].Id.FunctionID))
                        {
                            update_list.Add(temp_list[j]);
                            temp_list.Remove(temp_list[j]);
                        }
                    }
                }

                // The new permissions are inserted on their own and then joined to update_list, so
                // the group is updated with its full set.
                p_service.InsertGroupPermissionList(temp_list);
                for (int i = 0; i < temp_list.Count; i++)
                {
                    update_list.Add(temp_list[i]);
                }

                group_entity.Group_PermissionListByGroupID = update_list;

                mc_service.UpdateGroup(group_entity);
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cho phep xoa group voi dieu kien xoa het cac nguoi dung trong Group
        /// </summary>
        private void DeleteGroup()
        {
            // Deletes the selected group and its permissions in one call, but only after the user
            // confirms and only when no user belongs to the group; the list is reloaded by
            // Monitor_OnDeleteGroup when that event arrives.
            ISevicesLib.Factories.AbstractServiceFactory fac = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IModuleComponentServices mc_service = fac.CreateModuleComponentServices();
            ISevicesLib.IPermissionServices p_service = fac.CreatePermissionServices();

            try
            {
                if (this.lv_Group.SelectedItems.Count > 0)
                {
                    GroupEntity g_entity = null;
                    g_entity = this.lv_Group.SelectedItems[0].Tag as GroupEntity;

                    System.Windows.Forms.DialogResult dr = ExMessageBox.Show("Bạn có chắc là xóa nhóm này?", "Thông báo",
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        IList<UserEntity> u_list = p_service.SelectUserByGroupID(g_entity.Id);
                        // A group that still has users is kept, and the user is told why.
                        if (u_list.Count <= 0)
                        {
                            IList<Group_PermissionEntity> gp_list = p_service.SelectGPByGroupID(g_entity.Id);
                            mc_service.DeleteGroupWithGroupPermissionList(g_entity, gp_list);
                        }
                        else
                        {
                            ExMessageBox.Show("Nhóm này không thể xóa vì có người dùng!", "Thông báo",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    ExMessageBox.Show("Hãy chọn nhóm cần xóa!", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                    this.lv_Group.Focus();
                }
            }
            catch (AppcationExceptions.CommonException gex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(gex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex),
                    "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disable cac button va control
        /// </summary>
        /// <param name="enable"></param>
        public void EnableControls(bool enable)
        {
            // True enters edit mode, with the list and toolbar disabled, Save and Cancel shown and
            // the fields and tree labels editable; false reverses each of these.
            this.lv_Group.Enabled = !enable;
            this.tlv_Permission.LabelEdit = enable;

            this.bt_Add.Enabled = !enable;
            this.bt_Modify.Enabled = !enable;
            this.bt_Delete.Enabled = !enable;

            this.bt_Cancel.Enabled = enable;
            this.bt_Cancel.Visible = enable;
            this.bt_Save.Enabled = enable;
            this.bt_Save.Visible = enable;

            this.txt_GroupName.ReadOnly = !enable;
            this.txt_Description.ReadOnly = !enable;
            this.cbb_GroupState.Enabled = enable;
        }
        /// <summary>
        /// Event insert group 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Add_Click(object sender, EventArgs e)
        {
            // The tree is built from group_entity before it is cleared, so it shows the levels of
            // the last group opened with Modify, or blank levels if there was none; those levels
            // are then saved for the new group.
            this.LoadPermissionData(this.group_entity);
            this.EnableControls(true);
            
            txt_GroupID.Text = "";
            txt_GroupName.Text = "";
            txt_Description.Text = "";
            // A null group_entity is what tells UpdatePermissionForNewGroup to create new
            // permission objects.
            this.group_entity = null;
            InsertOrUpdate = false;
            this.Function.startEdit();
        }

        /// <summary>
        /// Event update group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Modify_Click(object sender, System.EventArgs e)
        {
            // Edit mode starts only when a group is selected, and that group becomes group_entity
            // for the later UpdateGroup.
            if (this.lv_Group.SelectedItems.Count > 0)
            {
                InsertOrUpdate = true;
                this.EnableControls(true);
                if (this.lv_Group.SelectedItems.Count <= 0)
                {
                    this.group_entity = this.lv_Group.Items[0].Tag as GroupEntity;
                }
                else
                {
                    this.group_entity = this.lv_Group.SelectedItems[0].Tag as GroupEntity;
                }
                // Pairs with the endEdit calls in Save and Cancel.
                this.Function.startEdit();
            }
            else
            {
                ExMessageBox.Show("Hãy chọn nhóm cần sửa!", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.lv_Group.Focus();
            }
        }
        /// <summary>
        /// huy bo thao tac hien hanh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves edit mode, and reloads from storage only when an editor or a module-level
            // edit set editLevel.
            InsertOrUpdate = false;
            this.EnableControls(false);
            
            if (this.editLevel)
            {
                this.LoadDataGroupList();
                if (this.group_entity != null)
                {
                    // The group being edited is reselected; after Add, group_entity is null, so
                    // the first group is shown.
                    this.LoadGroupData(this.group_entity.Id);
                }
                else
                {
                    this.LoadGroupData(0);
                }
                this.LoadGroupInfor();
            }
            this.editLevel = false;
            this.Function.endEdit();
        }

        /// <summary>
        /// Kiem tra hop le cua du lieu
        /// </summary>
        private bool CheckDataInput()
        {
            // Returns true when the input is not acceptable: the name is empty, or it equals the
            // name of another group.
            bool invalid = false;
            if (txt_GroupName.Text == "")
            {
                invalid = true;
                ExMessageBox.Show("Bạn phải đặt tên cho nhóm!", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
                txt_GroupName.Focus();
            }
            else
            {
                for (int i = 0; i < group_list.Count; i++)
                {
                    if (group_list[i].GroupName == txt_GroupName.Text)
                    {
                        // In Modify mode a match with the edited group itself is allowed. Example:
                        // saving group 4 still named "A" passes, while Add with the existing name
                        // "A" fails.
                        if (group_entity != null)
                        {
                            if (group_entity.Id == group_list[i].Id)
                            {
                                invalid = false;
                                continue;
                            }
                        }
                        invalid = true;
                        ExMessageBox.Show("Tên này đã trùng với tên nhóm đã có!", "Thông báo",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    }
                }
                // Focus goes back to the name box whether or not a duplicate was found.
                txt_GroupName.Focus();
            }
            return invalid;
        }
        /// <summary>
        /// insert hoac update thong tin vao database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Save_Click(object sender, EventArgs e)
        {
            // Saving goes ahead only when CheckDataInput reports no problem, and edit mode stays
            // on otherwise.
            if (!this.CheckDataInput())
            {
                // True comes only from bt_Modify_Click; Add and Cancel reset it to false.
                if (this.InsertOrUpdate)
                {
                    // Edit mode ends before the service call, so a failed save also returns to
                    // view mode.
                    this.EnableControls(false);
                    this.UpdateGroup();
                }
                else
                {
                    this.EnableControls(false);
                    this.InsertGroup();
                }
                this.Function.endEdit();
            }
            // Runs whether or not the save went ahead.
            this.lv_Group.ReSort();
        }
        /// <summary>
        /// Xoa group hien hanh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Delete_Click(object sender, EventArgs e)
        {
            // Puts the form into view mode before asking to delete.
            this.EnableControls(false);
            this.DeleteGroup();
        }
    }
}
