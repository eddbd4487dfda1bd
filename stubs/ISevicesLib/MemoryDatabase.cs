// Stand-in for the product's ISevicesLib data layer: the services over an in-memory database.
// Selects hand out copies, as rows read from a database would be; the lazy flags are ignored.
using System.Collections.Generic;
using System.Linq;
using Communication.Module;
using Entities;
using Entities.PrimaryKeys;
using ISevicesLib.Factories;

namespace ISevicesLib.Memory
{
    public static class MemoryDatabase
    {
        public static readonly List<Access_LevelEntity> AccessLevels = new List<Access_LevelEntity>();
        public static readonly List<ModuleEntity> Modules = new List<ModuleEntity>();
        public static readonly List<GroupEntity> Groups = new List<GroupEntity>();
        public static readonly List<UserEntity> Users = new List<UserEntity>();
        public static readonly List<Group_PermissionEntity> GroupPermissions = new List<Group_PermissionEntity>();
        public static readonly List<Additional_User_PermissionEntity> UserPermissions = new List<Additional_User_PermissionEntity>();

        public static void Clear()
        {
            AccessLevels.Clear();
            Modules.Clear();
            Groups.Clear();
            Users.Clear();
            GroupPermissions.Clear();
            UserPermissions.Clear();
        }

        internal static Access_LevelEntity Level(Access_LevelEntity level)
        {
            if (level == null)
                return null;
            Access_LevelEntity row = AccessLevels.FirstOrDefault(a => a.Id == level.Id);
            return row == null ? null : row.Copy<Access_LevelEntity>();
        }

        internal static FunctionEntity Function(string id)
        {
            FunctionEntity row = Modules.SelectMany(m => m.FKFunctionModule).FirstOrDefault(f => f.Id == id);
            return row == null ? null : row.Copy<FunctionEntity>();
        }

        internal static ModuleEntity Module(ModuleEntity row)
        {
            ModuleEntity module = row.Copy<ModuleEntity>();
            module.FKFunctionModule = row.FKFunctionModule.Select(f => f.Copy<FunctionEntity>()).ToList();
            return module;
        }

        internal static GroupEntity Group(int id)
        {
            GroupEntity row = Groups.FirstOrDefault(g => g.Id == id);
            return row == null ? null : row.Copy<GroupEntity>();
        }

        internal static UserEntity User(UserEntity row)
        {
            UserEntity user = row.Copy<UserEntity>();
            user.Employee = row.Employee == null ? null : row.Employee.Copy<EmployeeEntity>();
            user.Group = row.Group == null ? null : Group(row.Group.Id);
            user.Additional_User_PermissionListByUserID = UserPermissions.Where(p => p.Id.UserID == row.Id).Select(p =>
            {
                Additional_User_PermissionEntity permission = p.Copy<Additional_User_PermissionEntity>();
                permission.Id = new Additional_User_PermissionPK { UserID = p.Id.UserID, FunctionID = p.Id.FunctionID };
                permission.User = null;
                permission.Function = Function(p.Id.FunctionID);
                permission.AccessLevel = Level(p.AccessLevel);
                return permission;
            }).ToList();
            return user;
        }

        internal static Group_PermissionEntity GroupPermission(Group_PermissionEntity row)
        {
            Group_PermissionEntity permission = row.Copy<Group_PermissionEntity>();
            permission.Id = new Group_PermissionPK { GroupID = row.Id.GroupID, FunctionID = row.Id.FunctionID };
            permission.Group = Group(row.Id.GroupID);
            permission.Function = Function(row.Id.FunctionID);
            permission.AccessLevel = Level(row.AccessLevel);
            return permission;
        }

        internal static void StoreGroupPermission(Group_PermissionEntity permission)
        {
            Group_PermissionEntity row = permission.Copy<Group_PermissionEntity>();
            row.Id = new Group_PermissionPK { GroupID = permission.Id.GroupID, FunctionID = permission.Id.FunctionID };
            GroupPermissions.Add(row);
        }
    }

    internal class MemoryServiceFactory : AbstractServiceFactory
    {
        public override IPermissionServices CreatePermissionServices()
        {
            return new PermissionServices();
        }

        public override IModuleComponentServices CreateModuleComponentServices()
        {
            return new ModuleComponentServices();
        }
    }

    internal class PermissionServices : IPermissionServices
    {
        public IList<UserEntity> SelectAllUser(bool lazy)
        {
            return MemoryDatabase.Users.OrderBy(u => u.Id).Select(MemoryDatabase.User).ToList();
        }

        public UserEntity SelectUserById(int id, bool lazy)
        {
            UserEntity row = MemoryDatabase.Users.FirstOrDefault(u => u.Id == id);
            return row == null ? null : MemoryDatabase.User(row);
        }

        public IList<UserEntity> SelectUserByGroupID(int groupId)
        {
            return MemoryDatabase.Users.Where(u => u.Group != null && u.Group.Id == groupId).OrderBy(u => u.Id)
                .Select(MemoryDatabase.User).ToList();
        }

        public void InsertUser(UserEntity user)
        {
            UserEntity row = user.Copy<UserEntity>();
            row.Id = MemoryDatabase.Users.Count == 0 ? 1 : MemoryDatabase.Users.Max(u => u.Id) + 1;
            row.Employee = user.Employee == null ? null : user.Employee.Copy<EmployeeEntity>();
            row.Additional_User_PermissionListByUserID = null;
            MemoryDatabase.Users.Add(row);
            user.Id = row.Id;
            Monitors.Monitor.getMonitor().CreateInsertUserEvent(MemoryDatabase.User(row));
        }

        /// <summary>
        /// Stores the user's fields and the levels of its own permissions, and adds the new ones,
        /// which then belong to the user entity too.
        /// </summary>
        public void UpdateUser(UserEntity user, IList<Additional_User_PermissionEntity> newPermissions)
        {
            UserEntity row = MemoryDatabase.Users.First(u => u.Id == user.Id);
            row.UserName = user.UserName;
            row.Password = user.Password;
            row.RootAdmin = user.RootAdmin;
            row.Group = user.Group;
            foreach (Additional_User_PermissionEntity permission in user.Additional_User_PermissionListByUserID)
            {
                Additional_User_PermissionEntity stored = MemoryDatabase.UserPermissions.FirstOrDefault(
                    p => p.Id.UserID == user.Id && p.Id.FunctionID == permission.Id.FunctionID);
                if (stored == null)
                    continue;
                stored.AccessLevel = permission.AccessLevel;
                stored.Description = permission.Description;
            }
            foreach (Additional_User_PermissionEntity permission in newPermissions)
            {
                Additional_User_PermissionEntity stored = permission.Copy<Additional_User_PermissionEntity>();
                stored.Id = new Additional_User_PermissionPK { UserID = user.Id, FunctionID = permission.Function.Id };
                MemoryDatabase.UserPermissions.Add(stored);
                user.Additional_User_PermissionListByUserID.Add(permission);
            }
        }

        public void DeleteUser(UserEntity user)
        {
            MemoryDatabase.Users.RemoveAll(u => u.Id == user.Id);
            MemoryDatabase.UserPermissions.RemoveAll(p => p.Id.UserID == user.Id);
            Monitors.Monitor.getMonitor().CreateDeleteUserEvent(user);
        }

        public IList<GroupEntity> SelectAllGroup(bool lazy)
        {
            return MemoryDatabase.Groups.OrderBy(g => g.Id).Select(g => MemoryDatabase.Group(g.Id)).ToList();
        }

        public GroupEntity SelectGroupById(int id)
        {
            return MemoryDatabase.Group(id);
        }

        public IList<Group_PermissionEntity> SelectAllGroup_Permission(bool lazy)
        {
            return MemoryDatabase.GroupPermissions.Select(MemoryDatabase.GroupPermission).ToList();
        }

        public IList<Group_PermissionEntity> SelectGPByGroupID(int groupId)
        {
            return MemoryDatabase.GroupPermissions.Where(p => p.Id.GroupID == groupId)
                .Select(MemoryDatabase.GroupPermission).ToList();
        }

        public IList<Group_PermissionEntity> SelectGroup_PermissionByGroupIDWithAccessLevel(int groupId)
        {
            return this.SelectGPByGroupID(groupId);
        }

        public Group_PermissionEntity SelectGroup_PermissionById(int groupId, string functionId)
        {
            return this.SelectGPByGroupID(groupId).FirstOrDefault(p => p.Id.FunctionID == functionId);
        }

        public void InsertGroupPermissionList(IList<Group_PermissionEntity> permissions)
        {
            foreach (Group_PermissionEntity permission in permissions)
                MemoryDatabase.StoreGroupPermission(permission);
        }
    }

    internal class ModuleComponentServices : IModuleComponentServices
    {
        public IList<Access_LevelEntity> SelectAllAccessLevel()
        {
            return MemoryDatabase.AccessLevels.OrderBy(a => a.Id).Select(MemoryDatabase.Level).ToList();
        }

        public IList<Access_LevelEntity> SelectAllAccessLevel(bool lazy)
        {
            return this.SelectAllAccessLevel();
        }

        public IList<ModuleEntity> SelectAllModule(bool lazy)
        {
            return MemoryDatabase.Modules.Select(MemoryDatabase.Module).ToList();
        }

        public IList<ModuleEntity> SelectAllModuleByLicenseKey(IList<IModule> modules, bool lazy)
        {
            return MemoryDatabase.Modules.Where(m => modules.Any(l => l.ModuleID == m.Id))
                .Select(MemoryDatabase.Module).ToList();
        }

        /// <summary>
        /// Gives the group a new Id and stores its permissions under it.
        /// </summary>
        public void InsertGroupWithGroupPermissionList(GroupEntity group, IList<Group_PermissionEntity> permissions)
        {
            GroupEntity row = group.Copy<GroupEntity>();
            row.Id = MemoryDatabase.Groups.Count == 0 ? 1 : MemoryDatabase.Groups.Max(g => g.Id) + 1;
            MemoryDatabase.Groups.Add(row);
            group.Id = row.Id;
            foreach (Group_PermissionEntity permission in permissions)
            {
                permission.Id = new Group_PermissionPK { GroupID = group.Id, FunctionID = permission.Function.Id };
                permission.Group = group;
                MemoryDatabase.StoreGroupPermission(permission);
            }
            Monitors.Monitor.getMonitor().CreateInsertGroupEvent(MemoryDatabase.Group(row.Id));
        }

        /// <summary>
        /// Stores the group's fields and the levels of the permissions it carries.
        /// </summary>
        public void UpdateGroup(GroupEntity group)
        {
            GroupEntity row = MemoryDatabase.Groups.First(g => g.Id == group.Id);
            row.GroupName = group.GroupName;
            row.Description = group.Description;
            row.GroupState = group.GroupState;
            if (group.Group_PermissionListByGroupID != null)
            {
                foreach (Group_PermissionEntity permission in group.Group_PermissionListByGroupID)
                {
                    Group_PermissionEntity stored = MemoryDatabase.GroupPermissions.First(
                        p => p.Id.GroupID == group.Id && p.Id.FunctionID == permission.Id.FunctionID);
                    stored.AccessLevel = permission.AccessLevel;
                    stored.Description = permission.Description;
                }
            }
            Monitors.Monitor.getMonitor().CreateUpdateGroupEvent(MemoryDatabase.Group(row.Id));
        }

        public void DeleteGroupWithGroupPermissionList(GroupEntity group, IList<Group_PermissionEntity> permissions)
        {
            foreach (Group_PermissionEntity permission in permissions)
                MemoryDatabase.GroupPermissions.RemoveAll(
                    p => p.Id.GroupID == permission.Id.GroupID && p.Id.FunctionID == permission.Id.FunctionID);
            MemoryDatabase.Groups.RemoveAll(g => g.Id == group.Id);
            Monitors.Monitor.getMonitor().CreateDeleteGroupEvent(group);
        }
    }
}
