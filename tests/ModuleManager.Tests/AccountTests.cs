/*
 * Drives the account screens through the real forms, the way a user would, and then checks two
 * things: what the account list or the detail form shows, and what ends up in MemoryDatabase.
 * Every test runs inside Ui.Run. It signs in with Ui.Start, clicks named buttons and sets named
 * fields through Ui.Field, and reads any messages shown from Ui.Messages. The tests assume the
 * seeded data: five accounts, where account 5 is an admin; three groups; and module MD_01 with
 * functions MD_01_01 to MD_01_03. The add, detail, edit, delete and back-to-list flows each get
 * their own test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Entities;
using Entities.PrimaryKeys;
using ISevicesLib.Memory;
using Mainframe;
using ModuleManager.Functions.Forms;
using Xunit;

namespace ModuleManager.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// Reads lvUser from whichever form is shown at the moment, so it only works while the
        /// account list is on screen.
        /// </summary>
        private static ListView Users(MainForm host)
        {
            return Ui.Field<ListView>(Ui.Shown(host), "lvUser");
        }

        /// <summary>
        /// Selects the row whose first column matches the eight-digit id, then presses the detail
        /// button and returns whatever form is shown next. If the detail screen is refused, the
        /// returned control is still the account list.
        /// </summary>
        private static Control OpenDetail(MainForm host, string id)
        {
            Ui.Select(Users(host), id);
            Ui.Click(Ui.Shown(host), "bt_ViewDetail");
            return Ui.Shown(host);
        }

        /// <summary>
        /// Reads the account straight from the in-memory store, with no UI involved. It returns
        /// null once the account is deleted, and the delete tests rely on that.
        /// </summary>
        private static UserEntity Stored(int id)
        {
            return MemoryDatabase.Users.SingleOrDefault(u => u.Id == id);
        }

        [Fact]
        public void J5_AddedAccountIsStoredAndListed()
        {
            Ui.Run(() =>
            {
                // After signing in as admin, the account list is expected to be the first form
                // shown. The next line keeps it so it can be compared by reference later.
                var host = Ui.Start("admin");
                var list = Ui.Shown(host);
                Ui.Click(list, "bt_Add");
                var form = Ui.Shown(host);
                Assert.IsType<AddUserForm>(form);
                Ui.Field<TextBox>(form, "txt_FullName").Text = "Võ Văn Em";
                Ui.Field<DateTimePicker>(form, "dtp_Birthday").Value = new DateTime(1995, 2, 3);
                Ui.Field<TextBox>(form, "txt_Address").Text = "Vinh";
                Ui.Field<TextBox>(form, "txt_UserName").Text = "em";
                Ui.Field<TextBox>(form, "txt_Password").Text = "123";
                // Index 2 in the group combo ends up as group id 3. The list shows that group
                // under the "Thư ký" header, as the assertions below confirm.
                Ui.Field<ComboBox>(form, "cbb_Group").SelectedIndex = 2;
                Ui.Click(form, "bt_Save");

                // A successful save goes back to the same list instance, not a newly built one.
                Assert.Same(list, Ui.Shown(host));
                var row = Users(host).Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == "em");
                // There are five seeded accounts, so the new one gets id 6, which the list shows
                // padded to "00000006".
                Assert.Equal("00000006", row.Text);
                Assert.Equal("Thư ký", row.Group.Header);
                var stored = Stored(6);
                // RootAdmin is expected to be 0, so a newly added account is never a root admin.
                Assert.Equal(new object[] { "123", 0, 3, "Võ Văn Em", new DateTime(1995, 2, 3), "Vinh" },
                    new object[] { stored.Password, stored.RootAdmin, stored.Group.Id, stored.Employee.FullName, stored.Employee.Birthday, stored.Employee.Address });
                host.Hide();
            });
        }

        [Fact]
        public void J5_AccountInsertedIntoAGroupWithNoRowIsListed()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                // Group 4 has no accounts yet, so the list has no header for it until an account
                // is placed in it.
                MemoryDatabase.Groups.Add(new GroupEntity { Id = 4, GroupName = "Kế toán", GroupState = 3 });
                var service = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory().CreatePermissionServices();
                // The account is inserted through the permission service, not through the form.
                // The list has to pick it up and create the group header without any click.
                service.InsertUser(new UserEntity { UserName = "em", Group = service.SelectGroupById(4), Employee = new EmployeeEntity { FullName = "Võ Văn Em" } });

                var row = Users(host).Items.Cast<ListViewItem>().Single(i => i.Text == "00000006");
                Assert.Equal("Kế toán", row.Group.Header);
                host.Hide();
            });
        }

        [Fact]
        public void J5_EmptyUserNameIsRefused()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                Ui.Click(Ui.Shown(host), "bt_Add");
                var form = Ui.Shown(host);
                Ui.Field<TextBox>(form, "txt_FullName").Text = "Võ Văn Em";
                Ui.Click(form, "bt_Save");
                // Validation stops before anything is stored. Only the required-user-name message
                // is shown, the store keeps its five accounts, and the add form stays open.
                Assert.Equal(new[] { "Bạn phải nhập tên đăng nhập" }, Ui.Messages);
                Assert.Equal(5, MemoryDatabase.Users.Count);
                Assert.Same(form, Ui.Shown(host));

                // Leaving the add form with bt_UserManager leads back to the account manager form.
                Ui.Click(form, "bt_UserManager");
                Assert.IsType<UserAccountManagerForm>(Ui.Shown(host));
                host.Hide();
            });
        }

        [Fact]
        public void J6_DetailShowsTheAccountAndItsEffectiveLevels()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                MemoryDatabase.UserPermissions.Add(new Additional_User_PermissionEntity
                {
                    Id = new Additional_User_PermissionPK { UserID = 2, FunctionID = "MD_01_01" },
                    AccessLevel = MemoryDatabase.AccessLevels[0]
                });
                MemoryDatabase.Modules[0].FKFunctionModule.Add(new FunctionEntity { Id = "MD_01_09", FunctionName = "Ẩn", Displayed = 0 });
                MemoryDatabase.Modules.Add(new ModuleEntity { Id = "MD_02", ModuleName = "Khám bệnh", FKFunctionModule = new[] { new FunctionEntity { Id = "MD_02_01", FunctionName = "Tiếp đón", Displayed = 1 } } });
                // Reopens the account manager so the detail form is built after the data changes
                // above.
                Ui.Click(host.Module.FormSpaceHolder, "bt_AccountManager");

                var form = OpenDetail(host, "00000002");
                Assert.IsType<AddPermissionToAccountForm>(form);
                // The detail form shows the id unpadded, and the password appears as plain text in
                // txtMatKhau.
                Assert.Equal(new[] { "2", "Trần Thị Bình", "binh", "binh", "Bác sĩ" },
                    new[] { "txtMaNV", "txtTenNV", "txtTenDN", "txtMatKhau", "cbbNhomUser" }.Select(n => Ui.Field<Control>(form, n).Text));
                var tree = Ui.Field<TreeListView>(form, "tlv_Permission");
                Assert.Equal(new[] { "MD_01" }, Enumerable.Range(0, tree.Items.Count).Select(i => tree.Items[i].Text));
                // Double-clicking column 0 of a module row shows its function rows. Later tests
                // repeat this after a save or cancel to see the reloaded values.
                Ui.DoubleClick(tree, "MD_01", 0);
                Assert.Equal(new[] { "MD_01", "MD_01_01", "MD_01_02", "MD_01_03" }, Ui.Rows(tree));
                Assert.Equal("Toàn quyền", Ui.Cell(tree, "MD_01_01", 2));
                // An empty cell means neither the account nor its group gives a level for
                // MD_01_02.
                Assert.Equal("", Ui.Cell(tree, "MD_01_02", 2));
                Assert.Equal("Chỉ xem", Ui.Cell(tree, "MD_01_03", 2));
                host.Hide();
            });
        }

        [Fact]
        public void J6_DetailRefusesNoSelectionAndAdminAccounts()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var list = Ui.Shown(host);
                Ui.Click(list, "bt_ViewDetail");
                // Account 5 is an admin, so opening its detail is refused and the list stays
                // shown.
                OpenDetail(host, "00000005");
                Assert.Equal(new[] { "Bạn phải chọn tài khoản cần xem", "Tài khoản admin không có chức năng này" }, Ui.Messages);
                Assert.Same(list, Ui.Shown(host));
                host.Hide();
            });
        }

        [Fact]
        public void J7_EditedAccountIsStored()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenDetail(host, "00000002");
                Ui.Click(form, "btsua");
                Ui.Field<TextBox>(form, "txtTenDN").Text = "binh2";
                Ui.Field<TextBox>(form, "txtMatKhau").Text = "pw";
                Ui.Field<ComboBox>(form, "cbbNhomUser").SelectedIndex = 2;
                var tree = Ui.Field<TreeListView>(form, "tlv_Permission");
                Ui.DoubleClick(tree, "MD_01", 0);
                // Column 2 is the access-level column. Double-clicking it opens the cell editor,
                // and Ui.Pick chooses a level by its display text.
                Ui.DoubleClick(tree, "MD_01_01", 2);
                Ui.Pick(tree, "Toàn quyền");
                Ui.Click(form, "btluu");

                Assert.Empty(Ui.Messages);
                var stored = Stored(2);
                Assert.Equal(new object[] { "binh2", "pw", 3 }, new object[] { stored.UserName, stored.Password, stored.Group.Id });
                // A row with no AccessLevel is mapped to 0, so a level-less row still gets a
                // dictionary entry.
                var own = MemoryDatabase.UserPermissions.Where(p => p.Id.UserID == 2).ToDictionary(p => p.Id.FunctionID, p => p.AccessLevel == null ? 0 : p.AccessLevel.Id);
                Assert.Equal(1, own["MD_01_01"]);
                Assert.Equal(3, own["MD_01_02"]);
                Assert.Equal(2, own["MD_01_03"]);
                // Expands the module again after the save to check that the tree reloads with the
                // stored level.
                Ui.DoubleClick(tree, "MD_01", 0);
                Assert.Equal("Toàn quyền", Ui.Cell(tree, "MD_01_01", 2));
                host.Hide();
            });
        }

        [Fact]
        public void J7_CancelDropsUnsavedChanges()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenDetail(host, "00000002");
                Ui.Click(form, "btsua");
                Ui.Field<TextBox>(form, "txtTenDN").Text = "binh2";
                var tree = Ui.Field<TreeListView>(form, "tlv_Permission");
                Ui.DoubleClick(tree, "MD_01", 0);
                Ui.DoubleClick(tree, "MD_01_03", 2);
                Ui.Pick(tree, "Toàn quyền");
                // bthuy drops every unsaved change: the user name and the grid level both revert,
                // and nothing is written.
                Ui.Click(form, "bthuy");

                Assert.Equal("binh", Ui.Field<TextBox>(form, "txtTenDN").Text);
                Assert.False(Ui.Field<TextBox>(form, "txtTenDN").Enabled);
                Ui.DoubleClick(tree, "MD_01", 0);
                Assert.Equal("Chỉ xem", Ui.Cell(tree, "MD_01_03", 2));
                Assert.Equal("binh", Stored(2).UserName);
                // The seed has no per-account levels and the cancel wrote none, so the collection
                // must be empty.
                Assert.Empty(MemoryDatabase.UserPermissions);
                host.Hide();
            });
        }

        [Fact]
        public void J8_DeletedAccountLeavesTheList()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                // With no row selected, only the selection message appears and nothing is deleted.
                Ui.Click(Ui.Shown(host), "bt_Delete");
                Assert.Equal(new[] { "Bạn phải chọn tài khoản cần Xóa" }, Ui.Messages);

                Ui.Answer = DialogResult.No;
                Ui.Select(Users(host), "00000003");
                Ui.Click(Ui.Shown(host), "bt_Delete");
                Assert.NotNull(Stored(3));

                Ui.Answer = DialogResult.Yes;
                Ui.Click(Ui.Shown(host), "bt_Delete");
                Assert.Null(Stored(3));
                Assert.DoesNotContain(Users(host).Items.Cast<ListViewItem>(), i => i.Text == "00000003");
                host.Hide();
            });
        }

        /// <summary>
        /// The same rules on the list (UserAccountManagerForm.DeleteUser) and on the detail screen.
        /// hoa is an admin who is not a root admin; a withdrawn right leaves the signed-in user
        /// without admin rights while the screen is open.
        /// </summary>
        [Theory]
        [InlineData(false, "admin", false, 2, false, true, "Bạn có chắc muốn xóa tài khoản này không?")]
        [InlineData(false, "admin", false, 5, false, true, "Bạn có chắc muốn xóa tài khoản này không?")]
        [InlineData(false, "admin", false, 1, true, false, "Tài khoản này đang được sử dụng")]
        [InlineData(false, "hoa", false, 2, false, true, "Bạn có chắc chắn muốn xóa tài khoản này không?")]
        [InlineData(false, "hoa", false, 1, true, false, "Tài khoản này không được xóa")]
        [InlineData(false, "hoa", false, 5, false, false, "Tài khoản này không được xóa")]
        [InlineData(false, "hoa", true, 2, false, false, "Tài khoản này không có quyền xóa")]
        [InlineData(true, "admin", false, 2, false, true, "Bạn có chắc chắn muốn xóa tài khoản này ?")]
        [InlineData(true, "admin", false, 2, true, false, "Tài khoản này đang được sử dụng !")]
        [InlineData(true, "hoa", false, 2, false, true, "Bạn có chắc chắn muốn xóa tài khoản này ?")]
        [InlineData(true, "hoa", false, 2, true, false, "Tài khoản này không được xóa !")]
        [InlineData(true, "hoa", true, 2, false, false, "Tài khoản này không có quyền xóa !")]
        public void J8_J9_DeleteRules(bool detail, string signedIn, bool rightWithdrawn, int target, bool targetRootAdmin, bool deleted, string message)
        {
            Ui.Run(() =>
            {
                var host = Ui.Start(signedIn);
                // The target's root-admin flag is set before any screen opens, so both the list
                // and the detail form read the same flag.
                Stored(target).RootAdmin = targetRootAdmin ? 1 : 0;
                Ui.Click(host.Module.FormSpaceHolder, "bt_AccountManager");
                // IntIdToString(2) gives "00000002", the form the list rows use for their first
                // column.
                var id = Communication.Commons.Defines.FunctionCommon.IntIdToString(target);
                if (detail)
                    OpenDetail(host, id);
                else
                    Ui.Select(Users(host), id);
                // The signed-in user is swapped for account 4 after the screen is already open.
                // The delete check must therefore use the current signed-in user, not the one
                // present when the screen opened.
                if (rightWithdrawn)
                    AccessPermissionManager.Permission.SignedInUser = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory().CreatePermissionServices().SelectUserById(4, false);
                // btxoa is the delete button on the detail form, and bt_Delete is the one on the
                // list.
                Ui.Click(Ui.Shown(host), detail ? "btxoa" : "bt_Delete");

                // Only the last message is compared. On a successful delete that is the
                // confirmation prompt; on a refusal it is the refusal text.
                Assert.Equal(message, Ui.Messages.Last());
                Assert.Equal(deleted, Stored(target) == null);
                // A delete from the detail form must also take the row out of the account list.
                if (detail && deleted)
                    Assert.DoesNotContain(Users(host).Items.Cast<ListViewItem>(), i => i.Text == id);
                host.Hide();
            });
        }

        [Fact]
        public void J10_BackToTheListReloadsIt()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var list = Ui.Shown(host);
                var form = OpenDetail(host, "00000004");
                // Changes the stored employee directly, behind the open detail form. The back
                // button must reload the list, because the old rows would still show the old name
                // in SubItems[1].
                Stored(4).Employee.FullName = "Phạm Thị Dung Hạnh";
                Ui.Click(form, "bt_UserManager");
                Assert.Same(list, Ui.Shown(host));
                Assert.Equal("Phạm Thị Dung Hạnh", Users(host).Items.Cast<ListViewItem>().Single(i => i.Text == "00000004").SubItems[1].Text);
                host.Hide();
            });
        }
    }
}
