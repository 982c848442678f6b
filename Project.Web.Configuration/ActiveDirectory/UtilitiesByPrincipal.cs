using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Cryptography;

namespace Project.Web.Configuration.ActiveDirectory
{
    public class UtilitiesByPrincipal
    {
        /// <summary>
        /// Binds with the service account from the settings and uses the employee's
        /// DistinguishedName as the container, so the account is created there. The inner catch
        /// wraps the failure, and the outer catch logs it and rethrows that wrapper.
        /// </summary>
        static PrincipalContext CreatePrincipalContext(ActiveDirectorySettings activeDirectorySettings,Employee employee)
        {
            try
            {
                PrincipalContext pContext = null;
                string userName = activeDirectorySettings.ADUser;
                string pwd = activeDirectorySettings.ADUserPassword;
                string domainName = activeDirectorySettings.ServerName;
                string container = employee.DistinguishedName;
                try
                {
                    pContext = new PrincipalContext(ContextType.Domain, domainName, container, userName, pwd);
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to create PrincipalContext Exception: " + ex.ToString());
                }
                return pContext;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }
        public static void CreateUser(ActiveDirectorySettings activeDirectorySettings, Employee employee)
        {
            using PrincipalContext pContext = CreatePrincipalContext(activeDirectorySettings, employee);
            using UserPrincipal userPrincipal = new UserPrincipal(pContext);
            // SamAccountName must be unique in the domain. Two employees with the same first name
            // collide, and Save throws.
            userPrincipal.SamAccountName = employee.FirstName;
            userPrincipal.Surname = employee.LastName;
            userPrincipal.GivenName = employee.FirstName;
            userPrincipal.VoiceTelephoneNumber = employee.Phone;
            userPrincipal.EmailAddress = employee.Email;
            userPrincipal.EmployeeId = Convert.ToString(employee.Id);
            // 12 random bytes encode to exactly 16 Base64 characters with no padding. The
            // characters may include + and /.
            byte[] passwordBytes = new byte[12];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(passwordBytes);
            }
            // The generated password leaves this method only through SetPassword.
            string userpassword = Convert.ToBase64String(passwordBytes);


            userPrincipal.SetPassword(userpassword);//Make sure you either include this, or assign a value to property userPrincipal.PasswordNotRequired = true, so that you can create a user account with no password
                                                    //Otherwise you will get the following error message: {"The server does not meet the password policy requirements. (Exception from HRESULT: 0x800708C5)"}
            userPrincipal.ExpirePasswordNow();//Force the user to change password on first login
            userPrincipal.UserCannotChangePassword = false;
            userPrincipal.PasswordNeverExpires = true;      //Optional. If you want to make sure to have a password that never expires

            userPrincipal.Enabled = true;
            // Nothing reaches the directory until Save, including the password set above.
            userPrincipal.Save();

            Console.WriteLine("Active Director User Account Enabled successfully through UserPrincipal");
        }
        #region AD Security Group Service Management
        public void AddUserToGroup(string userId, string groupName)
        {
            try
            {
                // NT Domain Name to return a context bound to the machine's domain.
                using (PrincipalContext pcontext = new PrincipalContext(ContextType.Domain, "COMPANY"))
                {
                    // FindByIdentity returns null for an unknown group, and the next line would
                    // then throw NullReferenceException.
                    GroupPrincipal group = GroupPrincipal.FindByIdentity(pcontext, groupName);
                    // Adding a user who is already a member throws PrincipalExistsException.
                    group.Members.Add(pcontext, IdentityType.SamAccountName, userId);
                    group.Save();
                }
            }
            catch (System.DirectoryServices.DirectoryServicesCOMException)
            {
                throw;
            }
        }
        public void RemoveUserFromGroup(string userId, string groupName)
        {
            try
            {
                // NT Domain Name to return a context bound to the machine's domain.
                using (PrincipalContext pcontext = new PrincipalContext(ContextType.Domain, "COMPANY"))
                {
                    GroupPrincipal group = GroupPrincipal.FindByIdentity(pcontext, groupName);
                    // Remove returns false when the user is not a member, and Save still runs.
                    group.Members.Remove(pcontext, IdentityType.SamAccountName, userId);
                    group.Save();
                }
            }
            catch (System.DirectoryServices.DirectoryServicesCOMException)
            {
                throw;
            }
        }
        #endregion

    }
}
