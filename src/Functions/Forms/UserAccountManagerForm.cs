/*
 * Shows every account from the permission service in a grouped list, with one list group per
 * account group, and lets the user add, inspect or delete accounts. LoadUser rebuilds the whole
 * list. Monitor events insert or remove single rows through AddItem and RemoveItem, and AddItem
 * falls back to a rebuild. Each row's Tag holds its UserEntity, which GetSelectedUserEntity hands
 * to the button handlers. DeleteUser rechecks the account against the service and the logged-in
 * user's rights before asking for confirmation.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using Communication.Commons.Defines;
using Monitors;
using Entities;
using ISevicesLib.Factories;
using ISevicesLib;
using AppcationExceptions;
using ModuleManager.Commons;
using SupportLibrary.Forms;

namespace ModuleManager.Functions.Forms
{
    public partial class UserAccountManagerForm : BaseImplementModule.Commons.Forms.BaseForm
    {        
        public UserAccountManagerForm()
        {
            InitializeComponent();
            // Identifies this form as the user-account function of the module.
            this.FunctionID = Constants.USER_ACCOUNT_MANAGER_ID;
        }

        #region override Methods
        /// <summary>
        /// Subscribes the three monitor events that keep the list in sync, then lets the base class
        /// connect its own handlers.
        /// </summary>
        public override void connectHandler()
        {
            this.Monitor.GoToFormListUser += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_GoToFormListUser);
            this.Monitor.OnInsertUser += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnInsertUser);
            this.Monitor.OnDeleteUser += new Monitors.Handlers.ChangeEntityEventHandler(Monitor_OnDeleteUser);
            base.connectHandler();
        }

        /// <summary>
        /// Fills the list first. When a user is logged in, it then clears this control's Text and
        /// puts that user's full name and group name into the main window caption.
        /// </summary>
        public override void LoadData()
        {
            LoadUser();
            if (this.Module.Mainframe.getUser() != null)
            {
                this.Text = "";
                this.Module.Mainframe.setCaptionWindow("Tài khoản: " + this.Module.Mainframe.getUser().Employee.FullName + "(" + this.Module.Mainframe.getUser().Group.GroupName + ")");
            }
        }

        void Monitor_OnDeleteUser(Monitors.Events.DataChangedEvent e)
        {
            this.RemoveItem(e.Entity as UserEntity);
        }

        void Monitor_OnInsertUser(Monitors.Events.DataChangedEvent e)
        {
            this.AddItem(e.Entity as UserEntity);
        }

        public override void RefreshWithParams(object[] args)
        {
            LoadUser();
        }

        void Monitor_GoToFormListUser(Monitors.Events.DataChangedEvent e)
        {
            this.LoadUser();
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Rebuilds the list from scratch. Clearing items and groups first stops repeated loads
        /// from duplicating rows and groups.
        /// </summary>
        private void LoadUser()
        {
            this.lvUser.Items.Clear();
            this.lvUser.Groups.Clear();
            // The factory and service are obtained outside the try, so failures there reach the
            // caller instead of a message box.
            AbstractServiceFactory serviceFactory = AbstractServiceFactory.getServiceFactory();
            IPermissionServices permissionService = serviceFactory.CreatePermissionServices();
            try
            {
                IList<UserEntity> users = permissionService.SelectAllUser(false);
                ListViewGroup grp = null;
                ListViewItem item = null;

                //insert item
                for(int i = 0; i< users.Count; i++)
                {
                    // The five cells follow the column order: id, full name, short birthday, user
                    // name, address. Tag keeps the entity for selection and removal.
                    item = new ListViewItem(FunctionCommon.IntIdToString(users[i].Id));
                    item.SubItems.Add(users[i].Employee.FullName);
                    item.SubItems.Add(users[i].Employee.Birthday.ToShortDateString());
                    item.SubItems.Add(users[i].UserName);
                    item.SubItems.Add(users[i].Employee.Address);
                    item.Tag = users[i];
                    // Groups are keyed by Name, which is set to the account group's Id as text,
                    // and are found by a linear scan. Example: users in groups 2, 5, 2 create
                    // groups "2" and "5", and the third user reuses "2".
                    grp = null;
                    for (int j = 0; j < lvUser.Groups.Count; j++)
                    {
                        if (lvUser.Groups[j].Name == users[i].Group.Id.ToString())
                        {
                            grp = lvUser.Groups[j];
                            break;
                        }
                    }

                    if (grp == null)
                    {
                        grp = new ListViewGroup(users[i].Group.GroupName);
                        grp.Name = users[i].Group.Id.ToString();
                        lvUser.Groups.Add(grp);
                    }

                    item.Group = grp;

                    lvUser.Items.Add(item);
                }
            }
            catch (CommonException ex)
            {
                // Rows added before the failure stay in the list, and the error is shown
                // translated.
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the Tag entity of the first selected row, or null when nothing is selected.
        /// </summary>
        public Entities.UserEntity GetSelectedUserEntity()
        {
            ListViewItem item = null;
            UserEntity user = null;
            if (this.lvUser.SelectedItems.Count > 0)
            {
                item = this.lvUser.SelectedItems[0];
                user = item.Tag as UserEntity;
            }
            return user;
        }

        /// <summary>
        /// The new row joins the group of the first existing row whose group Name equals the
        /// entity's group Id; when no row has that group, the list is rebuilt, which creates it.
        /// </summary>
        public void AddItem(UserEntity entity)
        {
            ListViewItem item = null;
            //insert item
            for (int i = 0; i < lvUser.Items.Count; i++)
            {
                // Rows are matched by comparing their group Name with the entity's group Id, the
                // same key that LoadUser assigns.
                if (lvUser.Items[i].Group.Name == entity.Group.Id.ToString())
                {
                    item = new ListViewItem(FunctionCommon.IntIdToString(entity.Id));
                    item.SubItems.Add(entity.Employee.FullName);
                    item.SubItems.Add(entity.Employee.Birthday.ToShortDateString());
                    item.SubItems.Add(entity.UserName);
                    item.SubItems.Add(entity.Employee.Address);
                    item.Group = lvUser.Items[i].Group;
                    item.Tag = entity;
                    lvUser.Items.Add(item);
                    break;
                }
            }
            // Item stays null when the list is empty or no row belongs to the entity's group. The
            // rebuild then shows whatever the service returns, including a new group.
            if (item == null)
                this.LoadUser();
        }

        /// <summary>
        /// Matches rows by Id rather than by object reference, so any entity carrying the account's
        /// Id takes its row out. Every row's Tag is expected to be a UserEntity.
        /// </summary>
        public void RemoveItem(UserEntity entity)
        {
            UserEntity e = null;
            for (int i = 0; i < lvUser.Items.Count; i++)
            {
                e = lvUser.Items[i].Tag as UserEntity;
                if (e.Id == entity.Id)
                {
                    lvUser.Items[i].Remove();
                }
            }
        }

        /// <summary>
        /// Precondition: a row is selected, since the selected entity's Id is used directly.
        /// bt_Delete_Click checks this before calling.
        /// </summary>
        private void DeleteUser()
        {
            AbstractServiceFactory serviceFactory = AbstractServiceFactory.getServiceFactory();
            IPermissionServices permissionServices = serviceFactory.CreatePermissionServices();
            try
            {
                UserEntity entity = this.GetSelectedUserEntity();
                // Reloads the account by Id so the checks below use the service's current
                // RootAdmin and group state instead of the row's stored copy.
                entity = permissionServices.SelectUserById(entity.Id, false);
                // A logged-in root admin may delete any account that is not itself a root admin.
                if (this.Module.Mainframe.getUser().RootAdmin == 1)
                {
                    if (entity.RootAdmin != 1)
                    {
                        // The dialog result is compared through its text, so only the Yes button
                        // goes on to delete.
                        if ((ExMessageBox.Show("Bạn có chắc muốn xóa tài khoản này không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question)).ToString() == "Yes")
                        {
                            // The list is not changed here. Rows are removed only by RemoveItem
                            // from the delete monitor event.
                            permissionServices.DeleteUser(entity);
                        }
                    }
                    else
                    {
                        ExMessageBox.Show("Tài khoản này đang được sử dụng","Thông báo");
                    }
                }
                else
                {
                    // Other users need admin permission. Even then they may delete only accounts
                    // that are not root admins and are not in a group whose GroupState is 1.
                    if (AccessPermissionManager.Permission.IsAdmin())
                    {
                        if (entity.RootAdmin != 1 && entity.Group.GroupState != 1)
                        {
                            if ((ExMessageBox.Show("Bạn có chắc chắn muốn xóa tài khoản này không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question)).ToString() == "Yes")
                            {
                                permissionServices.DeleteUser(entity);
                            }
                        }
                        else
                        {
                            ExMessageBox.Show("Tài khoản này không được xóa", "Thông báo");
                        }
                    }
                    else
                    {
                        ExMessageBox.Show("Tài khoản này không có quyền xóa", "Thông báo");
                    }
                }
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion        

        #region Event Form
        #region bt Form
        private void bt_Add_Click(object sender, EventArgs e)
        {
            this.Module.Show(typeof(AddUserForm));
        }

        private void bt_ViewDetail_Click(object sender, EventArgs e)
        {
            UserEntity user = GetSelectedUserEntity();
            if (user != null)
            {
                // Accounts in a group with GroupState 1 are refused. Others open the permission
                // form with the user as its only argument.
                if (user.Group.GroupState != 1)
                {
                    object[] args = { user };
                    this.Module.Show(typeof(AddPermissionToAccountForm), args);
                }
                else
                    ExMessageBox.Show("Tài khoản admin không có chức năng này", "Thông báo");
            }
            else
                ExMessageBox.Show("Bạn phải chọn tài khoản cần xem", "Thông báo");
        }

        private void bt_Delete_Click(object sender, EventArgs e)
        {
            if (GetSelectedUserEntity() != null)
            {
                this.DeleteUser();
            }
            else
            {
                ExMessageBox.Show("Bạn phải chọn tài khoản cần Xóa", "Thông báo");
            }
        }
        #endregion
        #endregion

    }
}
