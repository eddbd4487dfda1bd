// Stand-in for the product's Entities library: the rows of the permission database.
using System;
using System.Collections.Generic;

namespace Entities
{
    public abstract class Entity
    {
        /// <summary>
        /// A copy of the entity's own fields, for the data layer to hand out.
        /// </summary>
        internal T Copy<T>() where T : Entity
        {
            return (T)this.MemberwiseClone();
        }
    }

    public class EmployeeEntity : Entity
    {
        public string FullName { get; set; }
        public DateTime Birthday { get; set; }
        public string Address { get; set; }
    }

    public class UserEntity : Entity
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int RootAdmin { get; set; }
        public GroupEntity Group { get; set; }
        public EmployeeEntity Employee { get; set; }
        public IList<Additional_User_PermissionEntity> Additional_User_PermissionListByUserID { get; set; }
    }

    public class GroupEntity : Entity
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
        public string Description { get; set; }
        public int GroupState { get; set; }
        public IList<UserEntity> FKUserGroup { get; set; }
        public IList<Group_PermissionEntity> Group_PermissionListByGroupID { get; set; }

        public GroupEntity Handle
        {
            get { return this; }
        }
    }

    public class ModuleEntity : Entity
    {
        public string Id { get; set; }
        public string ModuleName { get; set; }
        public IList<FunctionEntity> FKFunctionModule { get; set; }
    }

    public class FunctionEntity : Entity
    {
        public string Id { get; set; }
        public string FunctionName { get; set; }
        public string Description { get; set; }
        public int Displayed { get; set; }
    }

    public class Access_LevelEntity : Entity
    {
        public int Id { get; set; }
        public string AccessLevelName { get; set; }

        public Access_LevelEntity Handle
        {
            get { return this; }
        }
    }

    public class Group_PermissionEntity : Entity
    {
        public Entities.PrimaryKeys.Group_PermissionPK Id { get; set; }
        public GroupEntity Group { get; set; }
        public FunctionEntity Function { get; set; }
        public Access_LevelEntity AccessLevel { get; set; }
        public string Description { get; set; }
    }

    public class Additional_User_PermissionEntity : Entity
    {
        public Entities.PrimaryKeys.Additional_User_PermissionPK Id { get; set; }
        public UserEntity User { get; set; }
        public FunctionEntity Function { get; set; }
        public Access_LevelEntity AccessLevel { get; set; }
        public string Description { get; set; }
    }
}

namespace Entities.PrimaryKeys
{
    public class Group_PermissionPK
    {
        public int GroupID { get; set; }
        public string FunctionID { get; set; }
    }

    public class Additional_User_PermissionPK
    {
        public int UserID { get; set; }
        public string FunctionID { get; set; }
    }
}

namespace Entities.Commons
{
    /// <summary>
    /// A name and value pair for lists of choices.
    /// </summary>
    public class GroupEntity
    {
        public GroupEntity(string name, int value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }
        public int Value { get; set; }
    }
}
