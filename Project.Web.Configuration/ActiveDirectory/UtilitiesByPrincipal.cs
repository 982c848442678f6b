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
        static PrincipalContext EnableADUserUsingUserPrincipal(ActiveDirectorySettings activeDirectorySettings,Employee employee)
        {
            try
            {
                PrincipalContext pContext = null;
                string userName = activeDirectorySettings.ADUser;
                string pwd = activeDirectorySettings.ADUserPassword;
                string domainName = activeDirectorySettings.ServerName;
                string connString = employee.DistinguishedName;
                try
                {
                    pContext = new PrincipalContext(ContextType.Domain, domainName, connString, userName, pwd);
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
            using PrincipalContext pContext = EnableADUserUsingUserPrincipal(activeDirectorySettings, employee);
            using UserPrincipal userPrincipal1 = new UserPrincipal(pContext);
            userPrincipal1.SamAccountName = employee.FirstName;
            userPrincipal1.Surname = employee.LastName;
            userPrincipal1.GivenName = employee.FirstName;
            userPrincipal1.VoiceTelephoneNumber = employee.Phone;
            userPrincipal1.EmailAddress = employee.Email;
            userPrincipal1.EmployeeId = Convert.ToString(employee.Id);
            byte[] passwordBytes = new byte[12];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(passwordBytes);
            }
            string userpassword = Convert.ToBase64String(passwordBytes);


            userPrincipal1.SetPassword(userpassword);//Make sure you either include this, or assign a value to property userPrincipal1.PasswordNotRequired = true, so that you can create a user account with no password
                                                     //Otherwise you will get the following error message: {"The server does not meet the password policy requirements. (Exception from HRESULT: 0x800708C5)"}
            userPrincipal1.ExpirePasswordNow();//Force the user to change password on first login
            userPrincipal1.UserCannotChangePassword = false;
            userPrincipal1.PasswordNeverExpires = true;      //Optional. If you want to make sure to have a password that never expires

            userPrincipal1.Enabled = true;
            userPrincipal1.Save();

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
                    GroupPrincipal group = GroupPrincipal.FindByIdentity(pcontext, groupName);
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
