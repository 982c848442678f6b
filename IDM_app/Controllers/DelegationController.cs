/*
 * Lists and creates delegation records for the signed-in user's company and SaaS tenant, which are
 * read from CommonModel.AuthentctionModel on each request. List and the GET Add fill ViewBag lists
 * for their views. The POST Add fills audit and tenant fields only when the record is new, passes
 * the object to DelegationModel.IUDAction, and then redirects to List.
 */
using IDM_app.Models;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Controllers
{
    public class DelegationController : Controller
    {
        // GET: Delegation
        public ActionResult List()
        {
            var appPrincipalModel = CommonModel.AuthentctionModel();
            DelegationDetails delegationDetails = new DelegationDetails();
            // Convert.ToInt64 turns the principal's ids into longs so that the list query is
            // limited to this company and tenant.
            delegationDetails.CompanyId = Convert.ToInt64(appPrincipalModel.CompanyId);
            delegationDetails.SaasId = Convert.ToInt64(appPrincipalModel.SaasId);
            ViewBag.DelegationList = DelegationModel.FetchList(delegationDetails);
            return View(delegationDetails);
        }

        public ActionResult Add()
        {
            var appPrincipalModel = CommonModel.AuthentctionModel();
            Employee employee = new Employee();
            employee.CompanyId = Convert.ToInt64(appPrincipalModel.CompanyId);
            employee.SaasId = Convert.ToInt64(appPrincipalModel.SaasId);
            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();
            ViewBag.JobRoleList = EmployeeModel.FetchEmployeeRoleList();
            DelegationDetails delegationDetails = new DelegationDetails();
            return View(delegationDetails);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Add(DelegationDetails delegationDetails)
        {
            var appPrincipalModel = CommonModel.AuthentctionModel();
            // An Id of 0 marks a new record. For a nonzero Id, the posted object goes to IUDAction
            // without these defaults and keeps whatever Flag and audit values were bound from the
            // form.
            if (delegationDetails.Id == 0)
            {
                // One database timestamp is read once and used twice, so CreatedDate and
                // ModifiedDate are identical on a new record.
                DateTime dt = CommonModel.DataBaseDateTime();
                delegationDetails.ApprovalStatusId = 0;
                delegationDetails.Createdby = Convert.ToInt64(appPrincipalModel.EmployeeId);
                delegationDetails.CreatedDate = dt; 
                delegationDetails.Modifiedby = Convert.ToInt64(appPrincipalModel.EmployeeId);
                delegationDetails.ModifiedDate = dt;
                delegationDetails.CompanyId = Convert.ToInt64(appPrincipalModel.CompanyId);
                delegationDetails.SaasId = Convert.ToInt64(appPrincipalModel.SaasId);
                delegationDetails.IsActive = true;
                // Flag is set to the INSERT member of CommonModel.FLAG and travels with the object
                // into IUDAction.
                delegationDetails.Flag = (int)CommonModel.FLAG.INSERT;
            }
            DelegationModel.IUDAction(delegationDetails);
            // Redirecting after the post means that refreshing the List page in the browser does
            // not submit the form again.
            return RedirectToAction("List");
        }
    }
}
