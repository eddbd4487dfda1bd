/*
 * Registers licence keys for modules. The key typed by the user is decoded with
 * ProductCode.Decode. An accepted key is placed on the module's FormSpaceHolder and written as a
 * record [module id, key text] through ReadWriteFile. The other forms are then told through
 * Monitor, with an update event if the module already appears in the list and an insert event
 * otherwise. The list is rebuilt from the file both when the form opens and after each save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DllProductCodeGenerator;
using ModuleManager.Commons;
using SupportLibrary.Forms;

namespace ModuleManager.Functions.Forms
{
    public partial class ModuleRegisterForm : BaseImplementModule.Commons.Forms.BaseForm
    {
        /// <summary>
        /// Binds this form to the licence function ID, MD_01_01.
        /// </summary>
        public ModuleRegisterForm()
        {
            InitializeComponent();
            this.FunctionID = Constants.MODULE_MANAGER_FUNCTION_ID;
        }

        #region override Methods
        public override void LoadData()
        {
            this.txt_Key.Text = "";
            this.LoadRegister();
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Lists the records of the register file, one row per [module id, key text].
        /// </summary>
        private void LoadRegister()
        {
            this.lv_Register.Items.Clear();
            InterfaceRegister.AbsRegister register = new ReadWriteFile();
            try
            {
                // Each record is read by position, with the module id at 0 and the key at 1.
                // Convert.ToString turns a null element into an empty string. A record with fewer
                // than two items throws ArgumentOutOfRangeException, which the catch below shows,
                // and rows added before it stay in the list.
                List<ArrayList> records = register.ReadFile();
                for (int i = 0; i < records.Count; i++)
                {
                    ListViewItem item = new ListViewItem(Convert.ToString(records[i][0]));
                    item.SubItems.Add(Convert.ToString(records[i][1]));
                    this.lv_Register.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps an accepted key for the host, appends its record and tells the other forms.
        /// </summary>
        private void SaveLicenseKey(ProductCode key, string keyText)
        {
            ((FormSpaceHolder)this.Module.FormSpaceHolder).LicenseKey = key;
            ModuleRegister moduleRegister = new ModuleRegister();
            moduleRegister.ModuleId = key.ModuleID;
            moduleRegister.ModuleKey = keyText;

            // A module already listed gets an update event, a new one an insert event.
            bool listed = false;
            // Whether the module is already registered is judged from the rows on screen, which
            // reflect the file as last loaded, not from a fresh read.
            for (int i = 0; i < this.lv_Register.Items.Count; i++)
            {
                if (this.lv_Register.Items[i].Text == moduleRegister.ModuleId)
                    listed = true;
            }

            ArrayList record = new ArrayList();
            record.Add(moduleRegister.ModuleId);
            record.Add(moduleRegister.ModuleKey);
            InterfaceRegister.AbsRegister register = new ReadWriteFile();
            // When writing fails, a message is shown and the method returns before any event is
            // raised and before the list is reloaded.
            if (!register.WriteToFile(record))
            {
                ExMessageBox.Show("Không lưu được key!", "Thông báo");
                return;
            }
            if (listed)
                this.Monitor.CreateUpdateLicenseKeyEvent(moduleRegister);
            else
                this.Monitor.CreateInsertLicenseKeyEvent(moduleRegister);
            // Reloading reads the file again, so the list shows what was actually stored.
            this.LoadRegister();
        }
        #endregion

        #region Event Form
        private void bt_Register_Click(object sender, EventArgs e)
        {
            if (this.txt_Key.Text == "")
            {
                ExMessageBox.Show(Constants.PLEASE_INSERT_KEY_CODE, "Thông báo");
                this.txt_Key.Focus();
                return;
            }
            // A key that cannot be decoded comes back as null and is turned away with KEY_ERROR.
            ProductCode key = ProductCode.Decode(this.txt_Key.Text);
            if (key == null)
            {
                ExMessageBox.Show(Constants.KEY_ERROR, "Thông báo");
                this.txt_Key.Focus();
                return;
            }
            // The raw text is passed on together with the decoded key, so the file stores exactly
            // what the user typed.
            this.SaveLicenseKey(key, this.txt_Key.Text);
        }
        #endregion
    }
}
