// Stand-in for System.DirectoryServices.AccountManagement, which Mono does not have. It holds only what
// UtilitiesByPrincipal calls and does the work over LDAP with Mono's System.DirectoryServices, against the
// directory stand-in (OpenLDAP). A context that names only a domain reaches its directory through the
// appSettings key "AccountManagement.<domain>" (an LDAP path), bound with the ADUser/ADUserPassword settings.
using System.Collections.Generic;
using System.Configuration;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Domain }

    public enum IdentityType { SamAccountName }

    public class PrincipalContext : IDisposable
    {
        internal DirectoryEntry Container { get; private set; }

        public PrincipalContext(ContextType contextType, string name)
            : this(contextType, name, ConfigurationManager.AppSettings["AccountManagement." + name],
                  ConfigurationManager.AppSettings["ADUser"], ConfigurationManager.AppSettings["ADUserPassword"])
        {
        }

        public PrincipalContext(ContextType contextType, string name, string container, string userName, string password)
        {
            if (string.IsNullOrEmpty(container))
                throw new PrincipalServerDownException("The server could not be contacted: " + name);
            string path = container.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase) ? container : "LDAP://" + name + "/" + container;
            Container = new DirectoryEntry(path, userName, password, AuthenticationTypes.None);
            Container.RefreshCache(); // binds now, so that an unreachable server or wrong credentials fail here
        }

        internal DirectoryEntry Find(string filter)
        {
            SearchResult result = new DirectorySearcher(Container, filter, new string[0], SearchScope.Subtree).FindOne();
            return result == null ? null : result.GetDirectoryEntry();
        }

        public void Dispose()
        {
            Container.Dispose();
        }
    }

    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class UserPrincipal : IDisposable
    {
        const int NormalAccount = 0x200, AccountDisabled = 0x2, PasswordCantChange = 0x40, DontExpirePassword = 0x10000;
        readonly PrincipalContext context;
        string password;
        bool expirePassword;

        public UserPrincipal(PrincipalContext context)
        {
            this.context = context;
        }

        public string SamAccountName { get; set; }
        public string Surname { get; set; }
        public string GivenName { get; set; }
        public string VoiceTelephoneNumber { get; set; }
        public string EmailAddress { get; set; }
        public string EmployeeId { get; set; }
        public bool UserCannotChangePassword { get; set; }
        public bool PasswordNeverExpires { get; set; }
        public bool? Enabled { get; set; }

        public void SetPassword(string newPassword)
        {
            password = newPassword;
        }

        public void ExpirePasswordNow()
        {
            expirePassword = true;
        }

        public void Save()
        {
            DirectoryEntry user = context.Container.Children.Add("CN=" + SamAccountName, "user");
            user.Properties["objectClass"].Value = "user";
            user.Properties["cn"].Value = SamAccountName;
            user.Properties["sAMAccountName"].Value = SamAccountName;
            user.Properties["sn"].Value = Surname ?? SamAccountName;
            Set(user, "givenName", GivenName);
            Set(user, "telephoneNumber", VoiceTelephoneNumber);
            Set(user, "mail", EmailAddress);
            Set(user, "employeeID", EmployeeId);
            Set(user, "userPassword", password);
            Set(user, "pwdLastSet", expirePassword ? "0" : null);
            int control = NormalAccount | (Enabled == true ? 0 : AccountDisabled)
                | (UserCannotChangePassword ? PasswordCantChange : 0) | (PasswordNeverExpires ? DontExpirePassword : 0);
            user.Properties["userAccountControl"].Value = control.ToString();
            user.CommitChanges();
        }

        public void Dispose()
        {
        }

        static void Set(DirectoryEntry entry, string attribute, string value)
        {
            if (!string.IsNullOrEmpty(value))
                entry.Properties[attribute].Value = value;
        }
    }

    public class GroupPrincipal
    {
        readonly DirectoryEntry entry;

        GroupPrincipal(DirectoryEntry entry)
        {
            this.entry = entry;
            Members = new PrincipalCollection(entry);
        }

        public PrincipalCollection Members { get; private set; }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            // Matches only sAMAccountName or cn and takes the first hit; the real FindByIdentity
            // also tries other identity forms and throws MultipleMatchesException on several
            // matches.
            DirectoryEntry group = context.Find("(&(objectClass=group)(|(sAMAccountName=" + identityValue + ")(cn=" + identityValue + ")))");
            return group == null ? null : new GroupPrincipal(group);
        }

        public void Save()
        {
            entry.CommitChanges();
        }
    }

    public class PrincipalCollection
    {
        readonly DirectoryEntry group;

        internal PrincipalCollection(DirectoryEntry group)
        {
            this.group = group;
        }

        public void Add(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            string member = MemberName(context, identityType, identityValue);
            // An account that is already a member is skipped silently here; the real
            // PrincipalCollection.Add throws PrincipalExistsException.
            if (!group.Properties["member"].Contains(member))
                group.Properties["member"].Add(member);
        }

        public bool Remove(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            string member = MemberName(context, identityType, identityValue);
            if (!group.Properties["member"].Contains(member))
                return false;
            group.Properties["member"].Remove(member);
            return true;
        }

        static string MemberName(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            DirectoryEntry user = context.Find("(sAMAccountName=" + identityValue + ")");
            if (user == null)
                throw new NoMatchingPrincipalException("No principal matching " + identityValue);
            return user.Path.Substring(user.Path.IndexOf('/', "LDAP://".Length) + 1);
        }
    }

    public class NoMatchingPrincipalException : Exception
    {
        public NoMatchingPrincipalException(string message) : base(message) { }
    }
}
