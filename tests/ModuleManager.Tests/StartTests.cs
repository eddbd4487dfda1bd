/*
 * Drives the host window as different users on the shared UI thread and checks which function
 * screen the module shows. Signing in as admin opens the account list with its header button
 * marked active. The header buttons switch between the account, group and register screens and
 * update the title. A switch is refused while a group is being edited, and a non-admin user gets
 * no screen at all. The last test checks how the account list groups its rows and what the window
 * caption shows for the signed-in account.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ModuleManager.Functions.Forms;
using Xunit;

namespace ModuleManager.Tests
{
    public class StartTests
    {
        [Fact]
        public void J1_StartAsAdminOpensTheAccountList()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var holder = host.Module.FormSpaceHolder;
                // The admin user gets three functions, matching the three header buttons used in
                // these tests.
                Assert.Equal(3, host.Module.Functions.Count);
                Assert.Equal("Quản trị - Tài khoản", Ui.Field<Label>(holder, "lb_FunctionTitle").Text);
                // The title label must belong to the host window itself, not to a separate window.
                Assert.Same(host, Ui.Field<Label>(holder, "lb_FunctionTitle").FindForm());
                // Active treats any back colour other than Transparent as marked, so only one
                // header button at a time should differ.
                Assert.True(Ui.Active(holder, "bt_AccountManager"));
                Assert.IsType<UserAccountManagerForm>(Ui.Shown(host));
                host.Hide();
            });
        }

        [Fact]
        public void J2_HeaderButtonsSwitchScreens()
        {
            Ui.InTempFolder(() => Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var holder = host.Module.FormSpaceHolder;
                Ui.Click(holder, "bt_GroupManager");
                Assert.IsType<GroupManagerForm>(Ui.Shown(host));
                Assert.Equal("Quản trị - Nhóm người dùng", Ui.Field<Label>(holder, "lb_FunctionTitle").Text);
                Assert.True(Ui.Active(holder, "bt_GroupManager"));
                Assert.False(Ui.Active(holder, "bt_AccountManager"));

                Ui.Click(holder, "bt_ModuleRegister");
                Assert.IsType<ModuleRegisterForm>(Ui.Shown(host));
                Assert.Equal("Quản trị - Đăng ký module", Ui.Field<Label>(holder, "lb_FunctionTitle").Text);
                Assert.True(Ui.Active(holder, "bt_ModuleRegister"));
                Assert.False(Ui.Active(holder, "bt_GroupManager"));
                host.Hide();
            }));
        }

        [Fact]
        public void J2_NoSwitchWhileAGroupIsEdited()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var holder = host.Module.FormSpaceHolder;
                Ui.Click(holder, "bt_GroupManager");
                var groups = Ui.Shown(host);
                Ui.Click(groups, "bt_Modify");
                // With the group editor in modify mode, this click must neither replace the shown
                // form nor move the active mark.
                Ui.Click(holder, "bt_AccountManager");
                Assert.Same(groups, Ui.Shown(host));
                Assert.True(Ui.Active(holder, "bt_GroupManager"));
                host.Hide();
            });
        }

        [Fact]
        public void J3_NonAdminStartOpensNoFunction()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("binh");
                var holder = host.Module.FormSpaceHolder;
                Assert.Null(Ui.Shown(host));
                // Without any function open, a header click shows nothing and leaves every button
                // unmarked.
                Ui.Click(holder, "bt_GroupManager");
                Assert.Null(Ui.Shown(host));
                Assert.False(Ui.Active(holder, "bt_AccountManager"));
                Assert.False(Ui.Active(holder, "bt_GroupManager"));
                host.Hide();
            });
        }

        [Fact]
        public void J4_AccountListGroupsUsersByGroup()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var list = Ui.Field<ListView>(Ui.Shown(host), "lvUser");
                // Groups appear in this order, which is not alphabetical, so the order is part of
                // the expected result.
                Assert.Equal(new[] { "Quản trị", "Bác sĩ", "Thư ký" }, list.Groups.Cast<ListViewGroup>().Select(g => g.Header));
                var row = list.Items.Cast<ListViewItem>().Single(i => i.Text == "00000002");
                // The birth date cell is built with ToShortDateString, so the expected text
                // follows the current culture.
                Assert.Equal(new[] { "00000002", "Trần Thị Bình", new DateTime(1982, 7, 5).ToShortDateString(), "binh", "Huế" },
                    row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal("Bác sĩ", row.Group.Header);
                // The caption joins the account's full name with its group name in parentheses.
                Assert.Equal("Tài khoản: Nguyễn Văn An(Quản trị)", host.Text);
                host.Hide();
            });
        }
    }
}
