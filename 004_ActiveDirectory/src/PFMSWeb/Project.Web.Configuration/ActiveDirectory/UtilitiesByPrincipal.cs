using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;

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
                string serverIpAddress = activeDirectorySettings.ServerName;
                string connString = "LDAP://" + serverIpAddress + "/" + employee.DistinguishedName;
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
                return null;
            }
        }
        public static void CreateUser(ActiveDirectorySettings activeDirectorySettings, Employee employee)
        {
            PrincipalContext pContext = EnableADUserUsingUserPrincipal(activeDirectorySettings, employee);
            UserPrincipal userPrincipal1 = new UserPrincipal(pContext);
            userPrincipal1.SamAccountName = "TestAlmoujinner";
            userPrincipal1.Surname = "Sur Name";
            userPrincipal1.GivenName = "First Name";
            userPrincipal1.VoiceTelephoneNumber = "1234567890";
            userPrincipal1.EmailAddress = "firstname.surname@rennovia.example";
            userPrincipal1.EmployeeId = "R456";
            string userpassword = "pass@word1";


            userPrincipal1.SetPassword(userpassword);//Make sure you either include this, or assign a value to property userPrincipal1.PasswordNotRequired = true, so that you can create a user account with no password
                                                     //Otherwise you will get the following error message: {"The server does not meet the password policy requirements. (Exception from HRESULT: 0x800708C5)"}
            userPrincipal1.ExpirePasswordNow();//Force the user to change password on first login
            userPrincipal1.UserCannotChangePassword = false;
            userPrincipal1.UserCannotChangePassword = true; userPrincipal1.PasswordNeverExpires = true;      //Optional. If you want to make sure to have a password that never expires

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
            { }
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
            { }
        }
        #endregion

    }
}
