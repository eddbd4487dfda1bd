/*
 * Checks the module register screen and the record file behind it, with each test running in a
 * fresh working folder so the file starts out absent. The first test seeds one record through
 * ReadWriteFile, opens the screen from the host header and checks that it lists that record, then
 * refuses an empty key and a wrong key. The other two tests use the register type directly and
 * check the order, value types and stopping point of what ReadFile returns.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using CommonVariables;
using ModuleManager.Commons;
using ModuleManager.Functions.Forms;
using Xunit;

namespace ModuleManager.Tests
{
    public class RegisterTests
    {
        /// <summary>
        /// Wraps the values in the ArrayList shape that WriteToFile takes and ReadFile hands back
        /// per record, one value per cell.
        /// </summary>
        private static ArrayList Record(params object[] values)
        {
            return new ArrayList(values);
        }

        [Fact]
        public void J16_RegisterListsRecordsAndRefusesKeys()
        {
            Ui.InTempFolder(() => Ui.Run(() =>
            {
                new ReadWriteFile().WriteToFile(Record("MD_02", "KEY-0001"));
                var host = Ui.Start("admin");
                Ui.Click(host.Module.FormSpaceHolder, "bt_ModuleRegister");
                var form = Ui.Shown(host);
                Assert.IsType<ModuleRegisterForm>(form);
                var row = Ui.Field<ListView>(form, "lv_Register").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "MD_02", "KEY-0001" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                // Pressing with the key box still empty gives the first expected message; the
                // second press, with a key filled in, gives the second.
                Ui.Click(form, "bt_Register");
                Ui.Field<TextBox>(form, "txt_Key").Text = "ABCD-1234";
                Ui.Click(form, "bt_Register");
                Assert.Equal(new[] { Constants.PLEASE_INSERT_KEY_CODE, Constants.KEY_ERROR }, Ui.Messages);
                // A refused key must leave no license key in the shared environment and add no
                // record, so the file still holds only the seeded one.
                Assert.Null(EnvironmentVars.getEnvironmentVars().LicenseKey);
                Assert.Single(new ReadWriteFile().ReadFile());
                host.Hide();
            }));
        }

        [Fact]
        public void J18_RecordsAreReadBackInOrder()
        {
            Ui.InTempFolder(() =>
            {
                InterfaceRegister.AbsRegister register = new ReadWriteFile();
                Assert.Empty(register.ReadFile());
                Assert.True(register.WriteToFile(Record("MD_01", "KEY-1")));
                Assert.True(register.WriteToFile(Record("MD_02", "KEY-2", 3, new DateTime(2026, 1, 2))));
                var records = register.ReadFile();
                Assert.Equal(new[] { "MD_01", "MD_02" }, records.Select(r => (string)r[0]));
                // The boxed int and the DateTime compare equal only if they come back as the same
                // types, so this checks that the values keep their types and not just their text.
                Assert.Equal(new object[] { "MD_02", "KEY-2", 3, new DateTime(2026, 1, 2) }, records[1].ToArray());
            });
        }

        [Fact]
        public void J18_ARecordOfAnotherTypeStopsTheRead()
        {
            Ui.InTempFolder(() =>
            {
                InterfaceRegister.AbsRegister register = new ReadWriteFile();
                register.WriteToFile(Record("MD_01", "KEY-1"));
                // The write still reports success, but ReadFile stops at this record, so neither
                // it nor the valid record written after it is returned.
                Assert.True(register.WriteToFile(Record("MD_02", new Version(1, 2))));
                register.WriteToFile(Record("MD_03", "KEY-3"));
                Assert.Equal(new[] { "MD_01" }, register.ReadFile().Select(r => (string)r[0]));
            });
        }
    }
}
