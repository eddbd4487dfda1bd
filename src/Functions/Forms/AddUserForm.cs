/*
 * Creates a user account inside a module's form area. LoadData clears the fields and fills the
 * group list from the permission service. Saving checks that a user name was typed, builds a
 * UserEntity with a new EmployeeEntity, inserts it through the service and then asks the module to
 * show the account list. If the service throws, the error is shown in a message box: a
 * CommonException is translated, any other exception goes through UnknowException. In that case
 * the form stays open with the entries intact.
 */
using System;
using System.Windows.Forms;
using Entities;
using ISevicesLib.Factories;
using ISevicesLib;
using AppcationExceptions;
using ModuleManager.Commons;
using SupportLibrary.Forms;

namespace ModuleManager.Functions.Forms
{
    public partial class AddUserForm : BaseImplementModule.Commons.Forms.BaseForm
    {
        /// <summary>
        /// Opened from the account list, so it carries the account function ID, MD_01_03.
        /// </summary>
        public AddUserForm()
        {
            InitializeComponent();
            this.FunctionID = Constants.USER_ACCOUNT_MANAGER_ID;
        }

        #region override Methods
        /// <summary>
        /// Every opening starts from empty fields and a fresh group list.
        /// </summary>
        public override void LoadData()
        {
            this.txt_FullName.Text = "";
            this.dtp_Birthday.Value = DateTime.Today;
            this.txt_Address.Text = "";
            this.txt_UserName.Text = "";
            this.txt_Password.Text = "";
            // The group list is bound again on every opening, so groups added since the last visit
            // appear.
            this.LoadGroup();
        }
        #endregion

        #region Private Method
        private void LoadGroup()
        {
            AbstractServiceFactory serviceFactory = AbstractServiceFactory.getServiceFactory();
            IPermissionServices permissionService = serviceFactory.CreatePermissionServices();
            try
            {
                this.cbb_Group.DisplayMember = "GroupName";
                this.cbb_Group.ValueMember = "Handle";
                // DataSource is set last, after the display and value members, so the first
                // binding already uses them.
                this.cbb_Group.DataSource = permissionService.SelectAllGroup(false);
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

        /// <summary>
        /// Inserts the user with its employee; a new account is never a root admin.
        /// </summary>
        private void SaveUser()
        {
            // Only the user name is checked, and only for being empty. A blank password or blank
            // full name, or a name made of spaces, goes through.
            if (this.txt_UserName.Text == "")
            {
                ExMessageBox.Show("Bạn phải nhập tên đăng nhập", "Thông báo");
                this.txt_UserName.Focus();
                return;
            }
            AbstractServiceFactory serviceFactory = AbstractServiceFactory.getServiceFactory();
            IPermissionServices permissionService = serviceFactory.CreatePermissionServices();
            try
            {
                EmployeeEntity employee = new EmployeeEntity();
                employee.FullName = this.txt_FullName.Text;
                // .Date drops the time of day, so only the calendar date is stored.
                employee.Birthday = this.dtp_Birthday.Value.Date;
                employee.Address = this.txt_Address.Text;

                UserEntity user = new UserEntity();
                user.UserName = this.txt_UserName.Text;
                user.Password = this.txt_Password.Text;
                user.RootAdmin = 0;
                // The as cast yields null instead of throwing, so an empty group list or a value
                // of another type saves the user with no group.
                user.Group = this.cbb_Group.SelectedValue as GroupEntity;
                user.Employee = employee;
                permissionService.InsertUser(user);
                // The form switches back to the account list only after InsertUser returns. If it
                // throws, the catch blocks below run and this line is skipped.
                this.Module.Show(typeof(UserAccountManagerForm));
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
        private void bt_Save_Click(object sender, EventArgs e)
        {
            this.SaveUser();
        }

        private void bt_UserManager_Click(object sender, EventArgs e)
        {
            // Leaving without saving discards nothing at once. The module keeps this form, and the
            // next opening clears the fields through LoadData.
            this.Module.Show(typeof(UserAccountManagerForm));
        }
        #endregion
    }
}
