/*
 * Drives the group manager form: selecting, adding, modifying, deleting and cancelling groups.
 * After each action it checks the group list, the permission tree and the rows in
 * MemoryDatabase.GroupPermissions. Every test signs in as admin and opens the form through the
 * module's bt_GroupManager button. In the tree, column 1 holds the function name, column 2 the
 * access level and column 3 the description. The last test raises licence-key events through the
 * monitor and checks that the open form reloads its modules.
 */
using System.Collections.Generic;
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
    public class GroupTests
    {
        /// <summary>
        /// The button lives on the module's FormSpaceHolder. The group form is whatever is shown
        /// after the click.
        /// </summary>
        private static Control OpenGroups(MainForm host)
        {
            Ui.Click(host.Module.FormSpaceHolder, "bt_GroupManager");
            return Ui.Shown(host);
        }

        private static ListView Groups(Control form)
        {
            return Ui.Field<ListView>(form, "lv_Group");
        }

        private static TreeListView Tree(Control form)
        {
            return Ui.Field<TreeListView>(form, "tlv_Permission");
        }

        /// <summary>
        /// Returns a group's stored level ids ordered by function id. For example, {3, 2} for group
        /// 3 means MD_01_02 → 3 and MD_01_03 → 2, with no row for MD_01_01. It expects every row to
        /// carry an AccessLevel.
        /// </summary>
        private static int[] Levels(int groupId)
        {
            return MemoryDatabase.GroupPermissions.Where(p => p.Id.GroupID == groupId).OrderBy(p => p.Id.FunctionID)
                .Select(p => p.AccessLevel.Id).ToArray();
        }

        [Fact]
        public void J11_SelectedGroupShowsItsDataAndLevels()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                Assert.IsType<GroupManagerForm>(form);
                // The three seeded groups are listed with their ids padded to eight digits.
                Assert.Equal(new[] { "00000001", "00000002", "00000003" }, Groups(form).Items.Cast<ListViewItem>().Select(i => i.Text));
                Ui.Select(Groups(form), "00000003");
                Assert.Equal(new[] { "00000003", "Thư ký", "Thư ký y khoa", "Thư ký" },
                    new[] { "txt_GroupID", "txt_GroupName", "txt_Description", "cbb_GroupState" }.Select(n => Ui.Field<Control>(form, n).Text));
                var tree = Tree(form);
                Assert.Equal(new[] { "MD_01", "MD_01_01", "MD_01_02", "MD_01_03" }, Ui.Rows(tree));
                // An empty cell means group 3 has no row for MD_01_01. This differs from "Không
                // truy cập", which is a stored level.
                Assert.Equal("", Ui.Cell(tree, "MD_01_01", 2));
                Assert.Equal("Không truy cập", Ui.Cell(tree, "MD_01_02", 2));
                Assert.Equal("Chỉ xem", Ui.Cell(tree, "MD_01_03", 2));
                Assert.Equal("Xem tài khoản", Ui.Cell(tree, "MD_01_03", 3));
                host.Hide();
            });
        }

        [Fact]
        public void J12_AddedGroupIsStoredWithItsLevelsAndSelected()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                Ui.Click(form, "bt_Add");
                Ui.Field<TextBox>(form, "txt_GroupName").Text = "Điều dưỡng";
                Ui.Field<TextBox>(form, "txt_Description").Text = "Chăm sóc";
                Ui.Field<ComboBox>(form, "cbb_GroupState").SelectedIndex = 1;
                // Only MD_01_03 is edited, so Levels(4) is {1}: only the edited function gets a
                // row for the new group.
                Ui.DoubleClick(Tree(form), "MD_01_03", 2);
                Ui.Pick(Tree(form), "Toàn quyền");
                Ui.Click(form, "bt_Save");

                Assert.Empty(Ui.Messages);
                var stored = MemoryDatabase.Groups.Single(g => g.Id == 4);
                Assert.Equal(new object[] { "Điều dưỡng", "Chăm sóc", 2 }, new object[] { stored.GroupName, stored.Description, stored.GroupState });
                Assert.Equal(new[] { 1 }, Levels(4));
                // After the save the new group 00000004 is selected, and bt_Add is enabled again
                // because the form is back in view mode.
                Assert.Equal("00000004", Groups(form).SelectedItems[0].Text);
                Assert.True(Ui.Field<Button>(form, "bt_Add").Enabled);
                host.Hide();
            });
        }

        [Fact]
        public void J13_ModifiedGroupUpdatesAndInsertsLevels()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                Ui.Select(Groups(form), "00000003");
                Ui.Click(form, "bt_Modify");
                Ui.Field<TextBox>(form, "txt_Description").Text = "Thư ký khoa";
                Ui.DoubleClick(Tree(form), "MD_01", 2);
                Ui.Pick(Tree(form), "Toàn quyền");
                Assert.Equal("Toàn quyền", Ui.Cell(Tree(form), "MD_01_02", 2));
                Ui.Click(form, "bt_Save");

                Assert.Empty(Ui.Messages);
                Assert.Equal("Thư ký khoa", MemoryDatabase.Groups.Single(g => g.Id == 3).Description);
                // Three rows of level 1. The MD_01_01 row is inserted because group 3 had none,
                // and the other two are updated.
                Assert.Equal(new[] { 1, 1, 1 }, Levels(3));
                Assert.Equal("00000003", Groups(form).SelectedItems[0].Text);
                host.Hide();
            });
        }

        [Fact]
        public void J13_ModuleRowDescriptionLeavesTheLevels()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                Ui.Select(Groups(form), "00000003");
                Ui.Click(form, "bt_Modify");
                // Column 3 of the module row is its description. The editor is taken from the
                // tree's editors dictionary, keyed by column, and Enter commits the text.
                Ui.DoubleClick(Tree(form), "MD_01", 3);
                var editor = Ui.Field<Dictionary<int, Control>>(Tree(form), "editors")[3];
                editor.Text = "Ghi chú";
                Ui.Call(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Ui.Click(form, "bt_Save");

                Assert.Empty(Ui.Messages);
                // The levels stay {3, 2}, so editing the module row's description leaves its
                // functions' levels unchanged.
                Assert.Equal(new[] { 3, 2 }, Levels(3));
                host.Hide();
            });
        }

        [Fact]
        public void J13_AddAfterModifyInsertsANewGroup()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                // Modify and save with no group selected, then Add. The new group must still be
                // inserted as id 4, so the form must not stay in modify mode.
                Ui.Click(form, "bt_Modify");
                Ui.Click(form, "bt_Save");
                Ui.Click(form, "bt_Add");
                Ui.Field<TextBox>(form, "txt_GroupName").Text = "Kế toán";
                Ui.Click(form, "bt_Save");

                Assert.Empty(Ui.Messages);
                Assert.Equal("Kế toán", MemoryDatabase.Groups.Single(g => g.Id == 4).GroupName);
                host.Hide();
            });
        }

        /// <summary>
        /// The name rules of Cập nhật: required, unique, the group's own name allowed while modifying.
        /// </summary>
        [Theory]
        [InlineData(null, "", "Bạn phải đặt tên cho nhóm!")]
        [InlineData(null, "Bác sĩ", "Tên này đã trùng với tên nhóm đã có!")]
        [InlineData("00000002", "Thư ký", "Tên này đã trùng với tên nhóm đã có!")]
        [InlineData("00000002", "Bác sĩ", null)]
        public void J12_J13_NameRules(string modified, string name, string message)
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                // A null modified value means the test runs in add mode.
                if (modified == null)
                    Ui.Click(form, "bt_Add");
                else
                {
                    Ui.Select(Groups(form), modified);
                    Ui.Click(form, "bt_Modify");
                }
                Ui.Field<TextBox>(form, "txt_GroupName").Text = name;
                Ui.Click(form, "bt_Save");

                Assert.Equal(message == null ? new string[0] : new[] { message }, Ui.Messages);
                // Save stays visible only when a name is refused, because the form remains in edit
                // mode. A successful save returns the form to view mode.
                Assert.Equal(message != null, Ui.Field<Button>(form, "bt_Save").Visible);
                // The count stays at 3 in every case: refusals insert nothing, and renaming group
                // 2 to its own name updates it in place.
                Assert.Equal(3, MemoryDatabase.Groups.Count);
                host.Hide();
            });
        }

        [Fact]
        public void J14_GroupWithUsersStaysAndAnEmptyOneGoes()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                // Group 5 has one level row and no accounts, so it can be deleted. Group 2 below
                // has accounts.
                MemoryDatabase.Groups.Add(new GroupEntity { Id = 5, GroupName = "Kế toán", GroupState = 3 });
                MemoryDatabase.GroupPermissions.Add(new Group_PermissionEntity { Id = new Group_PermissionPK { GroupID = 5, FunctionID = "MD_01_01" }, AccessLevel = MemoryDatabase.AccessLevels[0] });
                var form = OpenGroups(host);
                Ui.Select(Groups(form), "00000002");
                Ui.Click(form, "bt_Delete");
                // The confirmation prompt comes first and the refusal second. The store keeps all
                // four groups: the three seeded ones plus group 5.
                Assert.Equal(new[] { "Bạn có chắc là xóa nhóm này?", "Nhóm này không thể xóa vì có người dùng!" }, Ui.Messages);
                Assert.Equal(4, MemoryDatabase.Groups.Count);

                Ui.Select(Groups(form), "00000005");
                Ui.Click(form, "bt_Delete");
                Assert.DoesNotContain(MemoryDatabase.Groups, g => g.Id == 5);
                // Deleting a group also removes its rows in GroupPermissions.
                Assert.Empty(Levels(5));
                // After the delete the test expects 00000003 to be selected and its name loaded
                // into the fields.
                Assert.Equal("00000003", Groups(form).SelectedItems[0].Text);
                Assert.Equal("Thư ký", Ui.Field<TextBox>(form, "txt_GroupName").Text);
                host.Hide();
            });
        }

        [Fact]
        public void J15_CancelDropsGridEdits()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                Ui.Select(Groups(form), "00000003");
                Ui.Click(form, "bt_Modify");
                Ui.DoubleClick(Tree(form), "MD_01_03", 2);
                Ui.Pick(Tree(form), "Toàn quyền");
                // bt_Cancel must put the buttons back in view mode and restore the stored level in
                // the grid.
                Ui.Click(form, "bt_Cancel");

                Assert.False(Ui.Field<Button>(form, "bt_Save").Visible);
                Assert.True(Ui.Field<Button>(form, "bt_Add").Enabled);
                Assert.Equal("Chỉ xem", Ui.Cell(Tree(form), "MD_01_03", 2));
                // Cancel writes nothing, so group 3 keeps its stored {3, 2}.
                Assert.Equal(new[] { 3, 2 }, Levels(3));
                host.Hide();
            });
        }

        [Fact]
        public void J17_LicenceKeyEventsReloadTheModules()
        {
            Ui.Run(() =>
            {
                var host = Ui.Start("admin");
                var form = OpenGroups(host);
                // Functions are appended to the first module. The licence-key event is what makes
                // the open form reload them, without reopening it.
                var functions = MemoryDatabase.Modules[0].FKFunctionModule;
                functions.Add(new FunctionEntity { Id = "MD_01_04", FunctionName = "Báo cáo", Displayed = 1 });
                Monitors.Monitor.getMonitor().CreateInsertLicenseKeyEvent(new Commons.ModuleRegister());
                Assert.Equal("Báo cáo", Ui.Cell(Tree(form), "MD_01_04", 1));

                functions.Add(new FunctionEntity { Id = "MD_01_05", FunctionName = "Nhật ký", Displayed = 1 });
                // The update event reloads the tree in the same way as the insert event.
                Monitors.Monitor.getMonitor().CreateUpdateLicenseKeyEvent(new Commons.ModuleRegister());
                Assert.Equal("Nhật ký", Ui.Cell(Tree(form), "MD_01_05", 1));
                host.Hide();
            });
        }
    }
}
