/*
 * Reads and saves role and document privileges for one tenant. FetchList returns the tenant's
 * employee privileges. FetchObject binds employee, role and tenant keys, then picks an employee or
 * a document lookup by SearchTypeId. IUDAction writes one privilege row with the current time, and
 * IUDActionList serializes a whole list to XML and saves it in one call. Each method that queries
 * opens and disposes its own provider.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;
using Project.Web.Configuration.Manager.Common;


namespace Project.Web.Configuration.Manager.Roles
{
   public class PrivilegeRepository
    {
       #region FetchMethod

       public static DataSet FetchList(Privilege Tobject)
       {
           using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
           {
               dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
               dataProvider.parameter.Add("SaasId", Tobject.SaasId);
               return dataProvider.ExecuteDataset("EmployeePrivilegeList");
           }
       }
       public static DataSet FetchObject(Privilege Tobject)
       {
           using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
           {
               // Returned when SearchTypeId is neither 0 nor 1, which gives an empty DataSet and
               // runs no query. For example, SearchTypeId 2 skips both branches.
               DataSet ds = new DataSet();
               // These four parameters are bound before the branch, so both lookups receive them.
               // The document lookup adds DocumentId on top of them.
               dataProvider.parameter.Add("EmployeeId", Tobject.EmployeeId);
               dataProvider.parameter.Add("RoleId", Tobject.RoleId);
               dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
               dataProvider.parameter.Add("SaasId", Tobject.SaasId);
               if (Tobject.SearchTypeId == 0)
               {
                    return dataProvider.ExecuteDataset("EmployeePrivilegeById");
               } 
               else if (Tobject.SearchTypeId == 1)
               {
                   dataProvider.parameter.Add("DocumentId", Tobject.DocumentId);
                   return dataProvider.ExecuteDataset("DocumentPrivilegeById");
               }
               return ds;
           }
       }
       #endregion

     
       #region IUDMethod
       public static int IUDObject(Privilege Tobject)
       {
           using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
           {
               return 0;
           }
       }
       public static int IUDAction(Privilege Tobject)
       {
           using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
           {
               dataProvider.parameter.Add("Id", Tobject.Id);
               dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
               dataProvider.parameter.Add("SaasId", Tobject.SaasId);
               dataProvider.parameter.Add("Createdby", Tobject.Createdby);
               dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
               // Both stamps use the current local time as culture-formatted strings, not the
               // entity's dates.
               dataProvider.parameter.Add("CreatedDate", DateTime.Now.ToString());
               dataProvider.parameter.Add("ModifiedDate", DateTime.Now.ToString());
               dataProvider.parameter.Add("IsActive", Tobject.IsActive);
               dataProvider.parameter.Add("Flag", Tobject.Flag);
               return dataProvider.ExecuteProcedure("dbo.IUDPrivilegeRole");
           }
       }


       public static int IUDActionList(List<Privilege> Tobject)
       {
           using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
           {

               // The whole list goes over as one XML string in a single parameter, so
               // dbo.IUDRolePrivilege receives every item in one call rather than one call per
               // privilege. The XML layout is whatever Utilities.ObjectToXMLUnicode produces for a
               // List of Privilege.
               string xmlStr = Utilities.ObjectToXMLUnicode(Tobject);
               dataProvider.parameter.Add("xmlString", xmlStr);
               return dataProvider.ExecuteProcedure("dbo.IUDRolePrivilege");
           }
       }

       #endregion
    }
}
