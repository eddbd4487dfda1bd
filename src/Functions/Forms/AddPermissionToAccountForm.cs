/*
 * Shows one user account with its group and a tree of per-function access levels, and lets the
 * operator edit and save that account or delete it. LoadData fills three cached lists (licensed
 * modules, access levels, permissions of all groups) from services. It then shows the user's
 * details, builds the tree, attaches the cell editors and switches to read-only mode. A function
 * row's level comes from the user's additional permission for that function if one exists,
 * otherwise from the selected group's permission. Saving walks the tree: existing additional
 * permissions are changed in place, and the rest become new entries sent with the user to
 * UpdateUser. Service failures are caught and shown in a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccessPermissionManager;
using AppcationExceptions;
using BaseImplementModule.Commons.Forms;
using Entities;
using Entities.PrimaryKeys;
using ISevicesLib.Factories;
using Translator;


namespace ModuleManager.Functions.Forms
{
    /// <summary>
    /// Hosted as a BaseForm whose FunctionID is the user account manager constant in both
    /// constructors. User must be set before LoadData runs, because ViewDetailUser reads User,
    /// User.Employee and User.Group without null checks.
    /// </summary>
    public class AddPermissionToAccountForm : BaseForm
    {
        public AddPermissionToAccountForm()
        {
            InitializeComponent();
            FunctionID = Commons.Constants.USER_ACCOUNT_MANAGER_ID;
        }
        /// <summary>
        /// Use this constructor or RefreshWithParams to supply the account; the parameterless
        /// constructor leaves User null.
        /// </summary>
        public AddPermissionToAccountForm(UserEntity user)
        {
            InitializeComponent();
            FunctionID = Commons.Constants.USER_ACCOUNT_MANAGER_ID;
            User = user;
        }

        private Label label1;
        private ComboBox cbbNhomUser;
        private Label label2;
        private TextBox txtMaNV;
        private Label label3;
        private TextBox txtTenNV;
        private Label label4;
        private TextBox txtTenDN;
        private TreeListView tlv_Permission;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Label label6;
        private TextBox txtMatKhau;
        private Button bt_UserManager;
        private ImageList imageList1;
        private Button btsua;
        private Button btxoa;
        private Button bthuy;
        private Button btluu;
        private Label label5;

        /// <summary>
        /// Null until assigned; every method below that touches User assumes it has been set.
        /// </summary>
        private UserEntity _User = null;
        public UserEntity User
        {
            get
            {
                return _User;
            }
            set
            {
                _User = value;
            }
        }

        /// <summary>
        /// Caches filled by LoadData and read by SelectGroup_PermissionByGroup, ViewFunction and
        /// LoadControl. After a failed service call each cache holds an empty list rather than
        /// null.
        /// </summary>
        private IList<Group_PermissionEntity> listGroup_Permission = null;
        private IList<Access_LevelEntity> listAccess_Level = null;
        private IList<ModuleEntity> listModule = null;

        /// <summary>
        /// Fetches every module and keeps only those whose Id matches a ModuleID in the license key
        /// list. For example, modules 1, 2 and 3 with licensed IDs 2 and 3 give [2, 3]. On an
        /// exception it shows the error and returns whatever was collected before the failure.
        /// </summary>
        private IList<ModuleEntity> ListModule()
        {
            IList<ModuleEntity> listModule = new List<ModuleEntity>();
            IList<ModuleEntity> list = new List<ModuleEntity>();
            var serviceFactory = AbstractServiceFactory.getServiceFactory();
            var moduleService = serviceFactory.CreateModuleComponentServices();
            try
            {
                listModule = moduleService.SelectAllModule(false);
                for (int j = 0; j < listModule.Count; j++)
                {
                    bool licensed = false;
                    // Linear scan of the licensed modules that stops at the first matching
                    // ModuleID, so each module is added at most once.
                    for (int i = 0; i < Module.Mainframe.getListModuleByLicenseKey().Count; i++)
                    {
                        if (listModule[j].Id == Module.Mainframe.getListModuleByLicenseKey()[i].ModuleID)
                        {
                            licensed = true;
                            break;
                        }
                    }
                    if (licensed)
                        list.Add(listModule[j]);
                }
            }
            catch (CommonException ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return list;
        }

        /// <summary>
        /// Returns all access levels, which LoadControl binds to the level editor. If the service
        /// throws, the list created here is returned empty.
        /// </summary>
        private IList<Access_LevelEntity> ListAccess_Level()
        {
            IList<Access_LevelEntity> listAccess_Level = new List<Access_LevelEntity>();
            var serviceFactory = AbstractServiceFactory.getServiceFactory();
            var moduleService = serviceFactory.CreateModuleComponentServices();
            try
            {

                listAccess_Level = moduleService.SelectAllAccessLevel(true);
            }
            catch (CommonException ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return listAccess_Level;

        }

        /// <summary>
        /// Loads permissions for every group at once; SelectGroup_PermissionByGroup later filters
        /// them by the group selected in the combo.
        /// </summary>
        private IList<Group_PermissionEntity> ListGroup_Permission()
        {
            IList<Group_PermissionEntity> listGroup_Permission = new List<Group_PermissionEntity>();
            var serviceFactory = AbstractServiceFactory.getServiceFactory();
            var permissionService = serviceFactory.CreatePermissionServices();
            try
            {

                listGroup_Permission = permissionService.SelectAllGroup_Permission(false);
            }
            catch (CommonException ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return listGroup_Permission;
        }


        /// <summary>
        /// Filters the cached group permissions down to entries whose key GroupID equals group.Id.
        /// Requires a non-null group and a cache already filled by LoadData; otherwise group.Id or
        /// the list count throws.
        /// </summary>
        private IList<Group_PermissionEntity> SelectGroup_PermissionByGroup(GroupEntity group)
        {
            IList<Group_PermissionEntity> list = new List<Group_PermissionEntity>();
            for (int i = 0; i < listGroup_Permission.Count; i++)
            {
                if (listGroup_Permission[i].Id.GroupID == group.Id)
                {
                    list.Add(listGroup_Permission[i]);

                }
            }
            return list;
        }


        /// <summary>
        /// Resolves the level shown for one function. The user's own additional permission wins;
        /// the selected group's permission is the fallback; null means neither applies and the cell
        /// is left blank. Example: if function 7 has additional level A for the user and level B in
        /// the group, A is returned.
        /// </summary>
        private Access_LevelEntity GetAccess_LevelEntity(FunctionEntity functionEntity)
        {
            GroupEntity group = cbbNhomUser.SelectedValue as GroupEntity;
            for (int i = 0; i < User.Additional_User_PermissionListByUserID.Count; i++)
            {
                if (User.Additional_User_PermissionListByUserID[i].Id.FunctionID == functionEntity.Id)
                {
                    return User.Additional_User_PermissionListByUserID[i].AccessLevel;
                }
            }
            // The group filter is re-run on each pass, so every group permission of the selected
            // group is checked in list order and the first match for the function is returned.
            for (int j = 0; j < SelectGroup_PermissionByGroup(group).Count; j++)
            {
                if (SelectGroup_PermissionByGroup(group)[j].Id.FunctionID == functionEntity.Id)
                {
                    return SelectGroup_PermissionByGroup(group)[j].AccessLevel;
                }
            }


            return null;
        }



        /// <summary>
        /// The three caches must be loaded before ViewFunction and LoadControl, which read them.
        /// When a user is logged in, the form's own Text is cleared and the window caption shows
        /// that user's employee name and group.
        /// </summary>
        public override void LoadData()
        {
            listModule = ListModule();
            listAccess_Level = ListAccess_Level();
            listGroup_Permission = ListGroup_Permission();

            ViewDetailUser();
            ViewFunction();
            LoadControl();
            ViewForm();
            if (Module.Mainframe.getUser() != null)
            {
                Text = "";
                Module.Mainframe.setCaptionWindow("Tài khoản: " + Module.Mainframe.getUser().Employee.FullName+"(" + Module.Mainframe.getUser().Group.GroupName + ")");
            }
        }
        /// <summary>
        /// Expects args[0] to be a UserEntity. Any other value becomes null through the cast, and
        /// LoadData then fails in ViewDetailUser.
        /// </summary>
        public override void RefreshWithParams(object[] args)
        {
            User = args[0] as UserEntity;
            LoadData();
        }
        /// <summary>
        /// Rebinds the group combo to all groups, showing GroupName. In WinForms, replacing
        /// DataSource can raise SelectedIndexChanged, which rebuilds the permission tree through
        /// ViewFunction.
        /// </summary>
        public void LoadGroup()
        {
            var serviceFactory = AbstractServiceFactory.getServiceFactory();
            var permissionService = serviceFactory.CreatePermissionServices();
            try
            {
                var list = permissionService.SelectAllGroup(true);
                cbbNhomUser.DisplayMember = "GroupName";
                cbbNhomUser.ValueMember = "Handle";
                cbbNhomUser.DataSource = list;
            }
            catch (CommonException ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the account fields into the text boxes, reloads the group list, and then selects
        /// the user's group. That selection is what makes the tree show that group's inherited
        /// levels.
        /// </summary>
        public void ViewDetailUser()
        {
            var user = User;
            txtMaNV.Text = user.Id.ToString();
            txtTenDN.Text = user.UserName;
            txtTenNV.Text = user.Employee.FullName;
            txtMatKhau.Text = user.Password;
            LoadGroup();
            // In a DropDownList combo, setting Text selects the item whose display text matches,
            // here the group name. If no group has that name, the selection is left as it was.
            cbbNhomUser.Text = user.Group.GroupName;
        }

        /// <summary>
        /// Read-only mode: editing and saving are disabled, and Edit is shown in place of Cancel.
        /// EditForm is the exact inverse. The two ID and employee-name boxes stay disabled in both
        /// modes, as set in the designer.
        /// </summary>
        private void ViewForm()
        {
            bthuy.Visible = false;
            btsua.Visible = true;
            btluu.Enabled = false;
            txtTenDN.Enabled = false;
            txtMatKhau.Enabled = false;
            cbbNhomUser.Enabled = false;
            tlv_Permission.LabelEdit = false;
        }
        private void EditForm()
        {
            bthuy.Visible = true;
            btsua.Visible = false;
            btluu.Enabled = true;
            txtTenDN.Enabled = true;
            txtMatKhau.Enabled = true;
            cbbNhomUser.Enabled = true;
            tlv_Permission.LabelEdit = true;
        }

        /// <summary>
        /// Rebuilds the tree from the cached modules. A module with no functions is skipped. Any
        /// other module gets a top-level row using image 1, and each function with Displayed not
        /// equal to 0 gets a child row using image 3. Sub-items follow the column order: name,
        /// level, description.
        /// </summary>
        private void ViewFunction()
        {

            tlv_Permission.Items.Clear();
            IList<FunctionEntity> listFunction = null;
            TreeListViewItem tlvModuleItem = null;
            for (int i = 0; i < listModule.Count; i++)
            {
                if (listModule[i].FKFunctionModule == null || listModule[i].FKFunctionModule.Count == 0)
                {
                    continue;
                }
                else
                {
                    TreeListViewItem tlvFunctionItem = null;
                    listFunction = listModule[i].FKFunctionModule;
                    // The module row is added even if none of its functions end up displayed; such
                    // a row then has no children.
                    tlvModuleItem = new TreeListViewItem(listModule[i].Id, 1);
                    tlvModuleItem.SubItems.Add(listModule[i].ModuleName);
                    tlvModuleItem.SubItems.Add("");
                    tlvModuleItem.SubItems.Add("");
                    tlvModuleItem.Tag = listModule[i];
                    tlv_Permission.Items.Add(tlvModuleItem);

                    Access_LevelEntity levelEntity = null;
                    for (int j = 0; j < listFunction.Count; j++)
                    {

                        if (listFunction[j].Displayed != 0)
                        {
                            levelEntity = GetAccess_LevelEntity(listFunction[j]);
                            tlvFunctionItem = new TreeListViewItem(listFunction[j].Id, 3);
                            tlvFunctionItem.SubItems.Add(listFunction[j].FunctionName);
                            if (levelEntity == null)
                                tlvFunctionItem.SubItems.Add("");
                            else
                                tlvFunctionItem.SubItems.Add(levelEntity.AccessLevelName);
                            tlvFunctionItem.SubItems.Add(listFunction[j].Description);
                            // SaveOrUpdateAUP reads the level back from this Tag, not from the
                            // displayed name, and reads the function from the row's Tag.
                            tlvFunctionItem.SubItems[2].Tag = levelEntity;
                            tlvFunctionItem.Tag = listFunction[j];
                            tlvModuleItem.Items.Add(tlvFunctionItem);
                        }

                    }


                }


            }
        }
        /// <summary>
        /// Creates the cell editors on each call. Column 2 gets a drop-down list bound to the
        /// access levels, and column 3 gets a free-text box. The combo's handler copies the chosen
        /// value into its own Tag.
        /// </summary>
        private void LoadControl()
        {
            ComboBox cbb = new ComboBox();
            cbb.SelectedIndexChanged += new EventHandler(cbb_SelectedIndexChanged);
            cbb.DropDownStyle = ComboBoxStyle.DropDownList;
            cbb.DisplayMember = "AccessLevelName";
            cbb.ValueMember = "Handle";
            cbb.DataSource = listAccess_Level;
            tlv_Permission.setEditor(2, cbb);
            TextBox txt = new TextBox();
            tlv_Permission.setEditor(3, txt);
        }
        /// <summary>
        /// Writes the login name, password and selected group onto User, then sends User and the
        /// new additional permissions to the service and refreshes the details. The selected
        /// group's two child collections are set to null first, so the group attached to the user
        /// carries neither.
        /// </summary>
        private void UpdateUser(IList<Additional_User_PermissionEntity> list)
        {
            var serviceFactory = AbstractServiceFactory.getServiceFactory();
            var permissionService = serviceFactory.CreatePermissionServices();
            try
            {
                GroupEntity group = cbbNhomUser.SelectedValue as GroupEntity;
                if (group != null)
                {
                    group.FKUserGroup = null;
                    group.Group_PermissionListByGroupID = null;
                }

                User.UserName = txtTenDN.Text;
                User.Password = txtMatKhau.Text;

                User.Group = group;
                permissionService.UpdateUser(User, list);
                ViewDetailUser();
            }
            catch (CommonException ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Turns every function row into either an update or a new entry. Example: the user has
        /// additional permissions for functions 4 and 9, and the tree holds 4, 5 and 9. Entries 4
        /// and 9 get the row's level and description in place, and 5 becomes a new entity keyed
        /// (User.Id, 5). A row with no level is saved with a null level.
        /// </summary>
        private void SaveOrUpdateAUP()
        {
            var serviceFactory = AbstractServiceFactory.getServiceFactory();
            var moduleService = serviceFactory.CreateModuleComponentServices();
            try
            {
                TreeListViewItem tlvModule = null;
                TreeListViewItem tlvFunction = null;
                FunctionEntity function = null;
                Access_LevelEntity level = null;
                GroupEntity group = cbbNhomUser.SelectedValue as GroupEntity;
                IList<Group_PermissionEntity> listPermission = SelectGroup_PermissionByGroup(group);
                Additional_User_PermissionEntity addPermission = null;
                IList<Additional_User_PermissionEntity> list = new List<Additional_User_PermissionEntity>();
                // The count is taken before the loop, and new entries go into a separate list, so
                // only permissions that already existed are matched by function Id.
                int count = User.Additional_User_PermissionListByUserID.Count;
                for (int i = 0; i < tlv_Permission.Items.Count; i++)
                {

                    tlvModule = tlv_Permission.Items[i];
                    if (tlvModule == null)
                        continue;

                    for (int j = 0; j < tlvModule.Items.Count; j++)
                    {
                        tlvFunction = tlvModule.Items[j];
                        if (tlvFunction == null)
                            continue;
                        // The level comes from the cell Tag and the description from the column 3
                        // cell text.
                        level = tlvFunction.SubItems[2].Tag as Access_LevelEntity;
                        function = tlvFunction.Tag as FunctionEntity;
                        bool isNew = true;

                        for (int count_Permission = 0; count_Permission < count; count_Permission++)
                        {

                            if (User.Additional_User_PermissionListByUserID[count_Permission].Function.Id == function.Id)
                            {
                                User.Additional_User_PermissionListByUserID[count_Permission].AccessLevel = level;
                                User.Additional_User_PermissionListByUserID[count_Permission].Description = tlvFunction.SubItems[3].Text;
                                isNew = false;
                                break;
                            }
                        }

                        if (isNew)
                        {
                            addPermission = new Additional_User_PermissionEntity();
                            var addPer = new Additional_User_PermissionPK();
                            addPer.UserID = User.Id;
                            addPer.FunctionID = function.Id;
                            addPermission.Id = addPer;
                            addPermission.User = User;
                            addPermission.Function = function;
                            addPermission.AccessLevel = level;
                            addPermission.Description = tlvFunction.SubItems[3].Text;
                            list.Add(addPermission);
                        }
                    }

                }
                // The tree is redrawn after the update so the rows reflect the saved state.
                UpdateUser(list);
                ViewFunction();
            }
            catch (CommonException ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Opens the account list form and then raises the event that passes this user to it.
        /// </summary>
        private void bt_UserManager_Click(object sender, EventArgs e)
        {
            Module.Show(typeof(UserAccountManagerForm));
            Monitor.CreateGoToFormListUserEvent(User);
        }
        /// <summary>
        /// Copies the chosen access level into the editor combo's Tag.
        /// </summary>
        void cbb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbb = sender as ComboBox;
            cbb.Tag = cbb.SelectedValue;
        }





        /// <summary>
        /// Changing the group rebuilds the tree right away, so inherited levels follow the newly
        /// selected group before anything is saved.
        /// </summary>
        private void cbbNhomUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewFunction();

        }

        /// <summary>
        /// Rows that have child items, such as module rows, cannot be label-edited; only leaf rows
        /// can.
        /// </summary>
        private void tlv_Permission_BeforeLabelEdit(object sender, TreeListViewBeforeLabelEditEventArgs e)
        {
            if (e.Item.Items.Count > 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Double-clicking the tree enters the same edit mode as this button.
        /// </summary>
        private void btsua_Click(object sender, EventArgs e)
        {
            EditForm();
        }

        /// <summary>
        /// Cancel reloads the caches from the services and redraws from the in-memory User, which
        /// drops tree edits that were not saved.
        /// </summary>
        private void bthuy_Click(object sender, EventArgs e)
        {
            LoadData();
            ViewForm();
        }

        /// <summary>
        /// The form returns to read-only mode before the save runs, whether or not the save
        /// succeeds.
        /// </summary>
        private void btluu_Click(object sender, EventArgs e)
        {
            ViewForm();
            SaveOrUpdateAUP();
        }

        /// <summary>
        /// Asks for confirmation and continues only on Yes. The service receives a new UserEntity
        /// that carries just Id, UserName, Password, RootAdmin and Group.
        /// </summary>
        private void btxoa_Click(object sender, EventArgs e)
        {
            DialogResult result = SupportLibrary.Forms.ExMessageBox.Show("Bạn có chắc chắn muốn xóa tài khoản này ?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result.ToString() == System.Windows.Forms.DialogResult.Yes.ToString())
            {
                var serviceFactory = AbstractServiceFactory.getServiceFactory();
                var permissionService = serviceFactory.CreatePermissionServices();
                try
                {
                    var user_temp = new UserEntity();
                    user_temp.Id = User.Id;
                    user_temp.UserName = User.UserName;
                    user_temp.Password = User.Password;
                    user_temp.RootAdmin = User.RootAdmin;
                    user_temp.Group = User.Group;
                    // A logged-in root admin (RootAdmin == 1) can delete any account that is not
                    // itself root admin. Any other user needs Permission.IsAdmin(), and the target
                    // must be neither root admin nor in a group whose GroupState is 1. Each
                    // refusal shows its own message, and a successful delete returns to the
                    // account list.
                    if (Module.Mainframe.getUser().RootAdmin == 1)
                    {
                        if (user_temp.RootAdmin != 1)
                        {
                            permissionService.DeleteUser(user_temp);
                            Module.Show(typeof(UserAccountManagerForm));
                        }
                        else
                        {
                            SupportLibrary.Forms.ExMessageBox.Show("Tài khoản này đang được sử dụng !", "Thông báo");
                        }
                    }
                    else
                    {
                        if (Permission.IsAdmin())
                        {
                            if (user_temp.RootAdmin != 1 && user_temp.Group.GroupState != 1)
                            {
                                permissionService.DeleteUser(user_temp);
                                Module.Show(typeof(UserAccountManagerForm));
                            }
                            else
                            {
                                SupportLibrary.Forms.ExMessageBox.Show("Tài khoản này không được xóa !", "Thông báo");
                            }
                        }
                        else
                        {
                            SupportLibrary.Forms.ExMessageBox.Show("Tài khoản này không có quyền xóa !", "Thông báo");
                        }
                    }

                }
                catch (CommonException ex)
                {

                    SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {

                    SupportLibrary.Forms.ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tlv_Permission_DoubleClick(object sender, EventArgs e)
        {
            EditForm();
        }

        /// <summary>
        /// Designer container holding components such as imageList1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then defers to
        /// BaseForm.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and places the controls and wires the event handlers used above. The tree's four
        /// columns match sub-item indexes 0–3 used in ViewFunction and SaveOrUpdateAUP. Its
        /// comparer sorts rows in ascending order by column 0.
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddPermissionToAccountForm));
        	this.label1 = new System.Windows.Forms.Label();
        	this.cbbNhomUser = new System.Windows.Forms.ComboBox();
        	this.label2 = new System.Windows.Forms.Label();
        	this.txtMaNV = new System.Windows.Forms.TextBox();
        	this.label3 = new System.Windows.Forms.Label();
        	this.txtTenNV = new System.Windows.Forms.TextBox();
        	this.label4 = new System.Windows.Forms.Label();
        	this.txtTenDN = new System.Windows.Forms.TextBox();
        	this.tlv_Permission = new System.Windows.Forms.TreeListView();
        	this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        	this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        	this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        	this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
        	this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        	this.label6 = new System.Windows.Forms.Label();
        	this.txtMatKhau = new System.Windows.Forms.TextBox();
        	this.label5 = new System.Windows.Forms.Label();
        	this.btluu = new System.Windows.Forms.Button();
        	this.bthuy = new System.Windows.Forms.Button();
        	this.btxoa = new System.Windows.Forms.Button();
        	this.btsua = new System.Windows.Forms.Button();
        	this.bt_UserManager = new System.Windows.Forms.Button();
        	this.SuspendLayout();
        	// 
        	// label1
        	// 
        	this.label1.AutoSize = true;
        	this.label1.Location = new System.Drawing.Point(690, 42);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(91, 13);
        	this.label1.TabIndex = 0;
        	this.label1.Text = "Nhóm người dùng";
        	// 
        	// cbbNhomUser
        	// 
        	this.cbbNhomUser.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        	this.cbbNhomUser.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        	this.cbbNhomUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cbbNhomUser.FormattingEnabled = true;
        	this.cbbNhomUser.Location = new System.Drawing.Point(787, 38);
        	this.cbbNhomUser.Name = "cbbNhomUser";
        	this.cbbNhomUser.Size = new System.Drawing.Size(94, 21);
        	this.cbbNhomUser.TabIndex = 5;
        	this.cbbNhomUser.SelectedIndexChanged += new System.EventHandler(this.cbbNhomUser_SelectedIndexChanged);
        	// 
        	// label2
        	// 
        	this.label2.AutoSize = true;
        	this.label2.Location = new System.Drawing.Point(3, 42);
        	this.label2.Name = "label2";
        	this.label2.Size = new System.Drawing.Size(72, 13);
        	this.label2.TabIndex = 2;
        	this.label2.Text = "Mã nhân viên";
        	// 
        	// txtMaNV
        	// 
        	this.txtMaNV.Enabled = false;
        	this.txtMaNV.Location = new System.Drawing.Point(81, 39);
        	this.txtMaNV.Name = "txtMaNV";
        	this.txtMaNV.Size = new System.Drawing.Size(43, 20);
        	this.txtMaNV.TabIndex = 1;
        	// 
        	// label3
        	// 
        	this.label3.AutoSize = true;
        	this.label3.Location = new System.Drawing.Point(130, 42);
        	this.label3.Name = "label3";
        	this.label3.Size = new System.Drawing.Size(89, 13);
        	this.label3.TabIndex = 2;
        	this.label3.Text = "Họ tên nhân viên";
        	// 
        	// txtTenNV
        	// 
        	this.txtTenNV.Enabled = false;
        	this.txtTenNV.Location = new System.Drawing.Point(225, 39);
        	this.txtTenNV.Name = "txtTenNV";
        	this.txtTenNV.Size = new System.Drawing.Size(154, 20);
        	this.txtTenNV.TabIndex = 2;
        	// 
        	// label4
        	// 
        	this.label4.AutoSize = true;
        	this.label4.Location = new System.Drawing.Point(385, 42);
        	this.label4.Name = "label4";
        	this.label4.Size = new System.Drawing.Size(81, 13);
        	this.label4.TabIndex = 2;
        	this.label4.Text = "Tên đăng nhập";
        	// 
        	// txtTenDN
        	// 
        	this.txtTenDN.Location = new System.Drawing.Point(472, 39);
        	this.txtTenDN.Name = "txtTenDN";
        	this.txtTenDN.Size = new System.Drawing.Size(88, 20);
        	this.txtTenDN.TabIndex = 3;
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
        	this.tlv_Permission.GridLines = true;
        	this.tlv_Permission.Location = new System.Drawing.Point(3, 91);
        	this.tlv_Permission.Name = "tlv_Permission";
        	this.tlv_Permission.Size = new System.Drawing.Size(878, 400);
        	this.tlv_Permission.SmallImageList = this.imageList1;
        	this.tlv_Permission.TabIndex = 6;
        	this.tlv_Permission.UseCompatibleStateImageBehavior = false;
        	this.tlv_Permission.DoubleClick += new System.EventHandler(this.tlv_Permission_DoubleClick);
        	this.tlv_Permission.BeforeLabelEdit += new System.Windows.Forms.TreeListViewBeforeLabelEditEventHandler(this.tlv_Permission_BeforeLabelEdit);
        	// 
        	// columnHeader3
        	// 
        	this.columnHeader3.Text = "Mã chức năng";
        	this.columnHeader3.Width = 178;
        	// 
        	// columnHeader4
        	// 
        	this.columnHeader4.Text = "Tên chức năng";
        	this.columnHeader4.Width = 272;
        	// 
        	// columnHeader5
        	// 
        	this.columnHeader5.Text = "Quyền";
        	this.columnHeader5.Width = 147;
        	// 
        	// columnHeader6
        	// 
        	this.columnHeader6.Text = "Mô tả";
        	this.columnHeader6.Width = 270;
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
        	// label6
        	// 
        	this.label6.AutoSize = true;
        	this.label6.Location = new System.Drawing.Point(566, 42);
        	this.label6.Name = "label6";
        	this.label6.Size = new System.Drawing.Size(52, 13);
        	this.label6.TabIndex = 2;
        	this.label6.Text = "Mật khẩu";
        	// 
        	// txtMatKhau
        	// 
        	this.txtMatKhau.Location = new System.Drawing.Point(624, 39);
        	this.txtMatKhau.Name = "txtMatKhau";
        	this.txtMatKhau.PasswordChar = '*';
        	this.txtMatKhau.Size = new System.Drawing.Size(60, 20);
        	this.txtMatKhau.TabIndex = 4;
        	this.txtMatKhau.Text = "ádadada";
        	// 
        	// label5
        	// 
        	this.label5.AutoSize = true;
        	this.label5.Location = new System.Drawing.Point(0, 75);
        	this.label5.Name = "label5";
        	this.label5.Size = new System.Drawing.Size(113, 13);
        	this.label5.TabIndex = 10;
        	this.label5.Text = "Danh sách chức năng";
        	// 
        	// btluu
        	// 
        	this.btluu.Image = global::ModuleManager.Properties.Resources._3floppy_unmount_16x16;
        	this.btluu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.btluu.Location = new System.Drawing.Point(162, 3);
        	this.btluu.Name = "btluu";
        	this.btluu.Size = new System.Drawing.Size(75, 23);
        	this.btluu.TabIndex = 7;
        	this.btluu.Text = "Lưu";
        	this.btluu.UseVisualStyleBackColor = true;
        	this.btluu.Click += new System.EventHandler(this.btluu_Click);
        	// 
        	// bthuy
        	// 
        	this.bthuy.Image = global::ModuleManager.Properties.Resources.Cancel_16x16;
        	this.bthuy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.bthuy.Location = new System.Drawing.Point(243, 3);
        	this.bthuy.Name = "bthuy";
        	this.bthuy.Size = new System.Drawing.Size(75, 23);
        	this.bthuy.TabIndex = 9;
        	this.bthuy.Text = "Hủy bỏ";
        	this.bthuy.UseVisualStyleBackColor = true;
        	this.bthuy.Click += new System.EventHandler(this.bthuy_Click);
        	// 
        	// btxoa
        	// 
        	this.btxoa.Image = global::ModuleManager.Properties.Resources.Delete_16x16;
        	this.btxoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.btxoa.Location = new System.Drawing.Point(324, 3);
        	this.btxoa.Name = "btxoa";
        	this.btxoa.Size = new System.Drawing.Size(75, 23);
        	this.btxoa.TabIndex = 8;
        	this.btxoa.Text = "Xóa";
        	this.btxoa.UseVisualStyleBackColor = true;
        	this.btxoa.Click += new System.EventHandler(this.btxoa_Click);
        	// 
        	// btsua
        	// 
        	this.btsua.Image = global::ModuleManager.Properties.Resources.Pen_16x16;
        	this.btsua.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.btsua.Location = new System.Drawing.Point(243, 3);
        	this.btsua.Name = "btsua";
        	this.btsua.Size = new System.Drawing.Size(75, 23);
        	this.btsua.TabIndex = 1;
        	this.btsua.Text = "Sửa";
        	this.btsua.UseVisualStyleBackColor = true;
        	this.btsua.Click += new System.EventHandler(this.btsua_Click);
        	// 
        	// bt_UserManager
        	// 
        	this.bt_UserManager.Image = global::ModuleManager.Properties.Resources.Close_16x16;
        	this.bt_UserManager.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.bt_UserManager.Location = new System.Drawing.Point(3, 3);
        	this.bt_UserManager.Name = "bt_UserManager";
        	this.bt_UserManager.Size = new System.Drawing.Size(153, 23);
        	this.bt_UserManager.TabIndex = 0;
        	this.bt_UserManager.Text = "Danh sách người dùng";
        	this.bt_UserManager.UseVisualStyleBackColor = true;
        	this.bt_UserManager.Click += new System.EventHandler(this.bt_UserManager_Click);
        	// 
        	// AddPermissionToAccountForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.label5);
        	this.Controls.Add(this.tlv_Permission);
        	this.Controls.Add(this.btluu);
        	this.Controls.Add(this.bthuy);
        	this.Controls.Add(this.btxoa);
        	this.Controls.Add(this.btsua);
        	this.Controls.Add(this.bt_UserManager);
        	this.Controls.Add(this.txtMatKhau);
        	this.Controls.Add(this.label6);
        	this.Controls.Add(this.txtTenDN);
        	this.Controls.Add(this.label4);
        	this.Controls.Add(this.txtTenNV);
        	this.Controls.Add(this.label3);
        	this.Controls.Add(this.txtMaNV);
        	this.Controls.Add(this.label2);
        	this.Controls.Add(this.cbbNhomUser);
        	this.Controls.Add(this.label1);
        	this.Name = "AddPermissionToAccountForm";
        	this.Size = new System.Drawing.Size(884, 503);
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }

        #endregion
    }
}
