// Stand-in for the product's AccessPermissionManager library: the rights of the signed-in user.
using Entities;

namespace AccessPermissionManager
{
    public class Permission
    {
        /// <summary>
        /// Set by the host when a user signs in.
        /// </summary>
        public static UserEntity SignedInUser { get; set; }

        /// <summary>
        /// A root admin, or a member of a group whose GroupState is 1 (Quản trị).
        /// </summary>
        public static bool IsAdmin()
        {
            UserEntity user = SignedInUser;
            if (user == null)
                return false;
            return user.RootAdmin == 1 || (user.Group != null && user.Group.GroupState == 1);
        }
    }
}
