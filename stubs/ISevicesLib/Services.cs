// Stand-in for the product's ISevicesLib data layer: the service contracts the forms call, and a
// factory that hands out services over an in-memory database (MemoryDatabase), kept for the life
// of the process and filled by the host or a test.
using System.Collections.Generic;
using Communication.Module;
using Entities;

namespace ISevicesLib
{
    public interface IPermissionServices
    {
        IList<UserEntity> SelectAllUser(bool lazy);
        UserEntity SelectUserById(int id, bool lazy);
        IList<UserEntity> SelectUserByGroupID(int groupId);
        void InsertUser(UserEntity user);
        void UpdateUser(UserEntity user, IList<Additional_User_PermissionEntity> newPermissions);
        void DeleteUser(UserEntity user);
        IList<GroupEntity> SelectAllGroup(bool lazy);
        GroupEntity SelectGroupById(int id);
        IList<Group_PermissionEntity> SelectAllGroup_Permission(bool lazy);
        IList<Group_PermissionEntity> SelectGPByGroupID(int groupId);
        IList<Group_PermissionEntity> SelectGroup_PermissionByGroupIDWithAccessLevel(int groupId);
        Group_PermissionEntity SelectGroup_PermissionById(int groupId, string functionId);
        void InsertGroupPermissionList(IList<Group_PermissionEntity> permissions);
    }

    public interface IModuleComponentServices
    {
        IList<Access_LevelEntity> SelectAllAccessLevel();
        IList<Access_LevelEntity> SelectAllAccessLevel(bool lazy);
        IList<ModuleEntity> SelectAllModule(bool lazy);
        IList<ModuleEntity> SelectAllModuleByLicenseKey(IList<IModule> modules, bool lazy);
        void InsertGroupWithGroupPermissionList(GroupEntity group, IList<Group_PermissionEntity> permissions);
        void UpdateGroup(GroupEntity group);
        void DeleteGroupWithGroupPermissionList(GroupEntity group, IList<Group_PermissionEntity> permissions);
    }
}

namespace ISevicesLib.Factories
{
    public abstract class AbstractServiceFactory
    {
        private static readonly AbstractServiceFactory instance = new ISevicesLib.Memory.MemoryServiceFactory();

        public static AbstractServiceFactory getServiceFactory()
        {
            return instance;
        }

        public abstract IPermissionServices CreatePermissionServices();
        public abstract IModuleComponentServices CreateModuleComponentServices();
    }
}
