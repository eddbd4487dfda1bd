// Stand-in for the host program (the Mainframe): a window that fills the in-memory database, signs
// a user in, loads the "Quản trị" module and shows it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BaseImplementModule.Commons.Functions;
using BaseImplementModule.Commons.Module;
using Communication.Mainframe;
using Communication.Module;
using Entities;
using ISevicesLib.Memory;

namespace Mainframe
{
    /// <summary>
    /// A window that acts as the host for modules: the modules call back into it for the signed-in
    /// user, for the window caption and for the list of modules whose licence key checks out.
    /// </summary>
    public class MainForm : Form, IMainframe
    {
        /// <summary>
        /// Only the manager module created in the constructor is ever added here, so FillDatabase
        /// and getListModuleByLicenseKey both see just that one module.
        /// </summary>
        private readonly List<AbstractModule> modules = new List<AbstractModule>();
        private UserEntity user;

        /// <summary>
        /// The order of steps matters. init must run before FillDatabase, because init creates the
        /// module's functions and FillDatabase copies them into the database. The user lookup must
        /// come after FillDatabase, which is where the users are added.
        /// </summary>
        public MainForm(string userName)
        {
            this.Text = "Mainframe";
            this.ClientSize = new System.Drawing.Size(1120, 660);
            this.Module = new ModuleManager.ModuleManagerModule();
            this.Module.init(this);
            this.modules.Add(this.Module);
            FillDatabase(this.modules);
            // FirstOrDefault gives null for a name that matches no seeded user. That null is then
            // stored both here and as the signed-in user, with no error raised.
            this.user = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory().CreatePermissionServices()
                .SelectAllUser(false).FirstOrDefault(u => u.UserName == userName);
            AccessPermissionManager.Permission.SignedInUser = this.user;
            this.Module.FormSpaceHolder.Dock = DockStyle.Fill;
            this.Controls.Add(this.Module.FormSpaceHolder);
            // Activation waits until the window is first shown, so the start function's form is
            // loaded only after the signed-in user has been set.
            this.Shown += delegate { this.Module.active(); };
        }

        public AbstractModule Module { get; private set; }

        public UserEntity getUser()
        {
            return this.user;
        }

        public void setCaptionWindow(string caption)
        {
            this.Text = caption;
        }

        public IList<IModule> getListModuleByLicenseKey()
        {
            // Modules whose checkLicenseKey returns false are left out of the list. The Cast only
            // widens each element to IModule.
            return this.modules.Where(m => m.checkLicenseKey()).Cast<IModule>().ToList();
        }

        /// <summary>
        /// Access levels, three groups (Quản trị, Bác sĩ, Thư ký), a root admin, another admin and
        /// a few other users, the loaded modules with their functions, and some group permissions.
        /// </summary>
        private static void FillDatabase(IList<AbstractModule> loaded)
        {
            MemoryDatabase.Clear();
            string[] levels = { "Toàn quyền", "Chỉ xem", "Không truy cập" };
            // Each access level gets the Id of its position plus one: Toàn quyền is 1, Chỉ xem is
            // 2 and Không truy cập is 3. AddGroupPermission finds levels by these Ids.
            for (int i = 0; i < levels.Length; i++)
                MemoryDatabase.AccessLevels.Add(new Access_LevelEntity { Id = i + 1, AccessLevelName = levels[i] });

            // The groups have to be added before the users, because AddUser looks up each group
            // with First, which throws InvalidOperationException if the Id is missing.
            MemoryDatabase.Groups.Add(new GroupEntity { Id = 1, GroupName = "Quản trị", Description = "Quản trị hệ thống", GroupState = 1 });
            MemoryDatabase.Groups.Add(new GroupEntity { Id = 2, GroupName = "Bác sĩ", Description = "Bác sĩ khám bệnh", GroupState = 2 });
            MemoryDatabase.Groups.Add(new GroupEntity { Id = 3, GroupName = "Thư ký", Description = "Thư ký y khoa", GroupState = 3 });

            // Only "admin" has rootAdmin set to 1. "hoa" belongs to group 1 but is not a root
            // admin.
            AddUser(1, "admin", 1, 1, "Nguyễn Văn An", new DateTime(1975, 3, 12), "Hà Nội");
            AddUser(2, "binh", 0, 2, "Trần Thị Bình", new DateTime(1982, 7, 5), "Huế");
            AddUser(3, "cuong", 0, 2, "Lê Văn Cường", new DateTime(1988, 11, 23), "Đà Nẵng");
            AddUser(4, "dung", 0, 3, "Phạm Thị Dung", new DateTime(1990, 1, 30), "Cần Thơ");
            AddUser(5, "hoa", 0, 1, "Đỗ Thị Hoa", new DateTime(1985, 5, 17), "Hải Phòng");

            foreach (AbstractModule module in loaded)
            {
                // Each module's functions are copied with their IDs and names, and every copy is
                // marked Displayed = 1.
                ModuleEntity entity = new ModuleEntity { Id = module.ModuleID, ModuleName = module.ModuleName, FKFunctionModule = new List<FunctionEntity>() };
                foreach (AbsFunction function in module.Functions)
                    entity.FKFunctionModule.Add(new FunctionEntity { Id = function.FunctionID, FunctionName = function.FunctionName, Description = function.Description, Displayed = 1 });
                MemoryDatabase.Modules.Add(entity);
            }

            // Groups 2 and 3 get level 2 (Chỉ xem) on MD_01_03. Group 3 also gets level 3 (Không
            // truy cập) on MD_01_02. Group 1 is given no rows here.
            AddGroupPermission(2, "MD_01_03", 2, "Xem tài khoản");
            AddGroupPermission(3, "MD_01_03", 2, "Xem tài khoản");
            AddGroupPermission(3, "MD_01_02", 3, "");
        }

        private static void AddUser(int id, string userName, int rootAdmin, int groupId, string fullName, DateTime birthday, string address)
        {
            // Every seeded user's password is the same as its user name.
            MemoryDatabase.Users.Add(new UserEntity
            {
                Id = id,
                UserName = userName,
                Password = userName,
                RootAdmin = rootAdmin,
                Group = MemoryDatabase.Groups.First(g => g.Id == groupId),
                Employee = new EmployeeEntity { FullName = fullName, Birthday = birthday, Address = address }
            });
        }

        private static void AddGroupPermission(int groupId, string functionId, int levelId, string description)
        {
            // The key is the pair of group and function ID. First throws if levelId matches no
            // seeded access level.
            MemoryDatabase.GroupPermissions.Add(new Group_PermissionEntity
            {
                Id = new Entities.PrimaryKeys.Group_PermissionPK { GroupID = groupId, FunctionID = functionId },
                AccessLevel = MemoryDatabase.AccessLevels.First(a => a.Id == levelId),
                Description = description
            });
        }

        /// <summary>
        /// Windows Forms needs the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // With no command-line argument, the window signs in as "admin".
            Application.Run(new MainForm(args.Length > 0 ? args[0] : "admin"));
        }
    }
}
