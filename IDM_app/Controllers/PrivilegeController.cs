/*
 * Manages role privileges and employee logins for the signed-in user's company and SaaS tenant.
 * Every action first calls AuthentctionModel, which rebuilds the user's company, SaaS and employee
 * ids from the forms-authentication cookie. Those ids scope each lookup and are written onto every
 * record before it is saved. The privilege screens fetch the privilege rows, stamp tenant, creator
 * and action-flag values on each row, and render them in the "Add" view with a role dropdown. Edit
 * returns the same kind of rows as JSON for one role. Management saves an employee login and, on
 * success, redirects to List, passing its message through TempData.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Project.Web.Domain.Entities;
using IDM_app.Models;
using Project.Web.Configuration.ActiveDirectory;
using System.Web.UI.WebControls;

namespace IDM_app.Controllers
{
    public class PrivilegeController : Controller
    {
        /// <summary>
        /// Builds the same page as the GET Add action. The only difference is that it also shows a
        /// message left in TempData, which Management sets before redirecting here.
        /// </summary>
        public ActionResult List()
        {
            AppPrincipalModel CompanySaasId = AuthentctionModel();
            // Clearing ModelState makes HTML helpers render the freshly built model values instead
            // of any values left over from the request.
            ModelState.Clear();
            Role role = new Role();
            role.CompanyId =Convert.ToInt64(CompanySaasId.CompanyId);
            role.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            ViewBag.RoleList = RoleModel.SelectRoleList(role);

            Privilege privilegeFilter = new Privilege();
            privilegeFilter.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            privilegeFilter.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            List<Privilege> Details = PrivilegeModel.FetchList(privilegeFilter);
            // Each fetched row is marked as an insert by the current employee, with the current
            // time and as active. The rows are stamped here so the form already carries these
            // values when it posts back.
            foreach (Privilege dr in Details)
            {
                dr.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                dr.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
                dr.Createdby = Convert.ToInt64(CompanySaasId.EmployeeId);
                dr.CreatedDate = DateTime.Now;
                dr.IsActive = true;
                dr.Flag = (int)CommonModel.FLAG.INSERT;
            }
            ViewBag.Message = TempData["Message"];
            return View("Add",Details);
        }
        [Route("Privilege/Add")]
        public ActionResult Add()
        {
            AppPrincipalModel CompanySaasId = AuthentctionModel();
            ModelState.Clear();
            Role role = new Role();
            role.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            role.SaasId = Convert.ToInt64(CompanySaasId.SaasId); 
            ViewBag.RoleList = RoleModel.SelectRoleList(role);   

            Privilege privilegeFilter = new Privilege();
            privilegeFilter.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            privilegeFilter.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            List<Privilege> Details = PrivilegeModel.FetchList(privilegeFilter);
            foreach (Privilege dr in Details)
            {
                dr.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                dr.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
                dr.Createdby = Convert.ToInt64(CompanySaasId.EmployeeId);
                dr.CreatedDate = DateTime.Now;
                dr.IsActive = true;
                dr.Flag = (int)CommonModel.FLAG.INSERT;
            }
            return View("Add", Details);
        }

        [Route("Privilege/Add")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Add(List<Privilege> PrivilegeList)
        {
            AppPrincipalModel CompanySaasId = AuthentctionModel();
            foreach (Privilege privilege in PrivilegeList)
            {
                privilege.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                privilege.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            }
            PrivilegeModel privilegeModel = new PrivilegeModel();
            int result = privilegeModel.IUDActionList(PrivilegeList);
            // A save counts as successful only when the result equals Status.Successfull. Any
            // other value leaves an empty message, so the page shows no error text.
            if (result == (int)CommonModel.Status.Successfull)
            {
                ViewBag.Message = "Saved Successfully ";
                ModelState.Clear();
            }
            else
            {
                ViewBag.Message = "";
            }



            // after save display
            ModelState.Clear();
            Role role = new Role();
            role.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            role.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            ViewBag.RoleList = RoleModel.SelectRoleList(role);

            Privilege privilegeFilter = new Privilege();
            privilegeFilter.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            privilegeFilter.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            List<Privilege> Details = PrivilegeModel.FetchList(privilegeFilter);
            foreach (Privilege dr in Details)
            {
                // Every redisplayed row takes the RoleId of the first posted item, so the page
                // stays on the role just saved. This indexing needs the posted list to contain at
                // least one item.
                dr.RoleId =Convert.ToInt64(PrivilegeList[0].RoleId);
                dr.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                dr.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
                dr.Createdby = Convert.ToInt64(CompanySaasId.EmployeeId);
                dr.CreatedDate = DateTime.Now;
                dr.IsActive = true;
                dr.Flag = (int)CommonModel.FLAG.INSERT;
            }
            return View("Add",Details);
        }

        /// <summary>
        /// The same Id is used as both the filter's Id and its RoleId. In effect it selects the
        /// privileges of one role, for example Id 3 gives RoleId 3.
        /// </summary>
        public JsonResult Edit(int Id)
        {
            ModelState.Clear();
            AppPrincipalModel CompanySaasId = AuthentctionModel();
            Privilege privilegeFilter = new Privilege();
           
            privilegeFilter.Id = Id;
            privilegeFilter.EmployeeId = Convert.ToInt64(CompanySaasId.EmployeeId);
            privilegeFilter.RoleId = Convert.ToInt64(Id);
            privilegeFilter.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            privilegeFilter.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            privilegeFilter.Createdby = Convert.ToInt64(CompanySaasId.EmployeeId);
            privilegeFilter.CreatedDate = DateTime.Now;
            privilegeFilter.IsActive = true;
            List<Privilege> Details = PrivilegeModel.FetchObject(privilegeFilter);

            ViewBag.Message = "";
            foreach (Privilege dr in Details)
            {
                dr.RoleId = Convert.ToInt64(Id);
                dr.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                dr.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
                dr.Createdby = Convert.ToInt64(CompanySaasId.EmployeeId);
                dr.CreatedDate = DateTime.Now;
                dr.IsActive = true;
                // Rows returned here are flagged UPDATE rather than INSERT, so a later save of
                // these rows is treated as an update.
                dr.Flag = (int)CommonModel.FLAG.UPDATE;
            }
            // AllowGet is required because MVC refuses to return JSON to a GET request unless it
            // is explicitly allowed.
            return Json( Details, JsonRequestBehavior.AllowGet);           
        }

        #region login
        /// <summary>
        /// Prepares an empty login form scoped to the tenant, with the employee and role dropdowns
        /// filled from the tenant's data.
        /// </summary>
        public ActionResult Management()
        {
            AppPrincipalModel CompanySaasId = AuthentctionModel();
            // employee dropdown
            Employee employee = new Employee();
            employee.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            employee.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            //role dropdown
            Role role = new Role();
            role.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            role.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            ViewBag.EmployeeRoleList = RoleModel.SelectRoleList(role);
            // view return
            EmployeeLogin login = new EmployeeLogin();
            login.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            login.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            return View(login);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Management(EmployeeLogin employeeLogin)
        {
            AppPrincipalModel CompanySaasId = AuthentctionModel();
            // Every submission is flagged INSERT and active, and it is given the tenant ids from
            // the cookie rather than from the form.
            employeeLogin.Flag = (int)CommonModel.FLAG.INSERT;
            employeeLogin.IsActive = true;
            employeeLogin.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
            employeeLogin.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
            int id = EmployeeLoginModel.IUDObject(employeeLogin);
            if (id == (int)CommonModel.Status.Successfull)
            {
                TempData["Message"] = "Saved Successfully ";
                // TempData survives the redirect, so List can show this message. ViewBag would be
                // lost at that point.
                return RedirectToAction("List");
            }
            else
            {
                // On failure the dropdowns are reloaded because the view is rendered again from
                // this request, and the entered login is shown once more.
                ViewBag.Message = "Saving UnSuccessfull/ Already Exists ";
                // employee dropdown
                Employee employee = new Employee();
                employee.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                employee.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
                ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
                //role dropdown
                Role role = new Role();
                role.CompanyId = Convert.ToInt64(CompanySaasId.CompanyId);
                role.SaasId = Convert.ToInt64(CompanySaasId.SaasId);
                ViewBag.EmployeeRoleList = RoleModel.SelectRoleList(role);
            }
            return View(employeeLogin);
        }
        #endregion
        #region Authentication

        /// <summary>
        /// Reads the forms-authentication cookie, decrypts its ticket, and deserializes the
        /// ticket's UserData JSON into an AppPrincipalModel. This works only while a
        /// forms-authentication cookie is present in the request.
        /// </summary>
        private AppPrincipalModel AuthentctionModel()
        {
            // get the loggined usase form companyid, saasid, employeeid
            HttpCookie cookie = Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName];
            System.Web.Security.FormsAuthenticationTicket decrypt = System.Web.Security.FormsAuthentication.Decrypt(cookie.Value);
            AppPrincipalModel CompanySaasId = Newtonsoft.Json.JsonConvert.DeserializeObject<AppPrincipalModel>(decrypt.UserData);
            return CompanySaasId;
        }
        #endregion
    }
}
