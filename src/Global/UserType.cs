/*
 * Kinds of login user, stored by number: User is stored as "1".
 */
namespace Global
{
    public enum UserType
    {
        User = 1,
        Admin = 2
    }
}
