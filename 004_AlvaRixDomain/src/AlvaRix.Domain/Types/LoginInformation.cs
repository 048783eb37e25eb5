/*
 * Pairs a user name with a password; the constructor alone sets both.
 */
namespace AlvaRix.Domain
{
    public class LoginInformation
    {
        public string User { get; private set; }

        public string Password { get; private set; }

        public LoginInformation(string user, string password)
        {
            User = user;
            Password = password;
        }
    }
}
