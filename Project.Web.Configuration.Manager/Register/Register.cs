/*
 * Handles user sign-in lookup and user record writes. FetchObject maps the user's Name and Pwd
 * onto the UserName and Password parameters of LoginByEmployee, the routine
 * EmployeeManagementRepository.FetchObject also uses, and returns the rows found. IUDAction binds
 * the user's account, contact, branch and tenant fields with Flag and runs dbo.IUDUsers. Both
 * create their own provider and dispose it when done.
 */
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Register
{
    public class Register
    {
        #region FetchMethod
        public static DataSet FetchList(Users TObject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return null ;
            }
        }
        public static DataSet FetchObject(Users Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // The user's Name serves as the login name. No tenant keys are sent, so the match
                // depends only on these two values.
                dataProvider.parameter.Add("UserName", Tobject.Name);
                dataProvider.parameter.Add("Password", Tobject.Pwd);
                return dataProvider.ExecuteDataset("LoginByEmployee");
            }
        }
        #endregion

      
        #region IUDMethod
        public static Users IUDObject(Users Tobject)
        {
           
            return null;
        }
        public static int IUDAction(Users Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("ReferralId", Tobject.ReferralId);
                dataProvider.parameter.Add("Name", Tobject.Name);
                dataProvider.parameter.Add("pwd", Tobject.Pwd);
                dataProvider.parameter.Add("Email", Tobject.Email);
                dataProvider.parameter.Add("Mobile", Tobject.Mobile);
                dataProvider.parameter.Add("CountryId", Tobject.CountryId);
                dataProvider.parameter.Add("PaidStatus", Tobject.PaidStatus);
                dataProvider.parameter.Add("BranchId", Tobject.BranchId);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                dataProvider.parameter.Add("flag", Tobject.Flag);
                // Returns the integer from ExecuteProcedure unchanged. No id is read back, unlike
                // EmployeeRepository.IUDAction.
                return dataProvider.ExecuteProcedure("dbo.IUDUsers");
            }
        }

        #endregion

    }
}
