/*
 * Handles department records for the signed-in user's tenant. Each action rebuilds the company,
 * SaaS and employee ids from the forms-authentication ticket through AuthentctionModel, stamps
 * them onto a Department or Employee, and passes that object to DepartmentModel or EmployeeModel.
 * Writes go through IUDAction, and its integer result is compared with
 * CommonModel.Status.Successfull. After a successful save, Add also creates an organizational unit
 * in Active Directory. The POST actions render the List view directly with a reloaded
 * DepartmentList instead of redirecting, while Managers and DepartmentLevels return JSON.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Project.Web.Domain.Entities;
using IDM_app.Models;
using Newtonsoft.Json;

namespace IDM_app.Controllers
{
    public class DepartmentController : Controller
    {
        // GET: Department
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult List()
        {
            // The stamped Department is the only input FetchList gets, so any filtering it applies
            // can only rely on these tenant and creator values.
            AppPrincipalModel authentctionModel = AuthentctionModel();
            Department dept = new Department();
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            dept.Createdby = Convert.ToInt64(authentctionModel.EmployeeId);
            dept.CreatedDate = DateTime.Now;
            dept.IsActive = true;
            dept.Flag = (int)CommonModel.FLAG.INSERT;
            ViewBag.DepartmentList = DepartmentModel.FetchList(dept);

            return View();
        }
        [Route("Department/Add")]
        public ActionResult Add()
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            Department dept = new Department();
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            dept.Createdby = Convert.ToInt64(authentctionModel.EmployeeId);
            dept.CreatedDate = DateTime.Now;
            dept.IsActive = true;
            dept.Flag = (int)CommonModel.FLAG.INSERT;
            // The form's parent-department choices come from SelectDepartmentList, which uses the
            // same tenant-stamped object.
            ViewBag.DepartmentList = DepartmentModel.SelectDepartmentList(dept);
            // Levels start empty here; DepartmentLevels returns them as JSON for a given
            // department id.
            ViewBag.DepartmentLevelList = "";
            ViewBag.DomainControllerList = DomainNameList();
            return View(dept);
        }
        [Route("Department/Add")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Add(Department dept)
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            // The Id bound from the form is used as the chosen parent department. Copying it into
            // ParentId before IUDAction links the new record to that parent. When Id is 0,
            // ParentId keeps whatever value was bound.
            if (dept.Id != 0)
            {
                dept.ParentId = dept.Id; 
            }
           
            // Tenant and creator fields are overwritten from the ticket whatever was posted. Flag
            // is not set here, so IUDAction runs with the Flag posted back from the form, which
            // the Add GET action initialises to INSERT.
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            dept.Createdby = Convert.ToInt64(authentctionModel.EmployeeId);
            dept.CreatedDate = DateTime.Now;
            dept.IsActive = true;
            DepartmentModel dptModel = new DepartmentModel();
            int result = dptModel.IUDAction(dept);
            if (result == (int)CommonModel.Status.Successfull)
            {
                ActiveDirectoryModel adModel = new ActiveDirectoryModel();
                ActiveDirectorySettings Settings = adModel.ActiveDirectorySettings();
                List<ActiveDirectory> ad = adModel.ActiveDirectoryNameList();
                // Id is pointed back at the parent so that FetchObject loads the parent record.
                // Its OUPath is then copied onto dept, and CreateOrganizationalUnit receives that
                // path together with the Active Directory settings.
                dept.Id = dept.ParentId; 
                dept.OUPath= DepartmentModel.FetchObject(dept).OUPath;
                adModel.CreateOrganizationalUnit(dept, Settings);
                ViewBag.Message = "Saved Successfully ";
                // Clearing ModelState stops the re-rendered view from showing the values that were
                // just posted.
                ModelState.Clear();
            }
            else
            {
                ViewBag.Message = "Saving UnSuccessfull ";
            }
            // At this point dept.Id holds the parent id, not the id of the new department.
            ViewBag.DepartmentList = DepartmentModel.FetchList(dept);
            return View("List");
        }
        [Route("Department/Edit")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(Department dept)
        {
            // As in Add, Flag comes from the posted form; the Edit GET action sets it to UPDATE
            // before rendering.
            AppPrincipalModel authentctionModel = AuthentctionModel();
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            dept.Createdby = Convert.ToInt64(authentctionModel.EmployeeId);
            dept.CreatedDate = DateTime.Now;
            dept.IsActive = true;
            DepartmentModel dptModel = new DepartmentModel();
            int result = dptModel.IUDAction(dept);
            if (result == (int)CommonModel.Status.Successfull)
            {
                ViewBag.Message = "Saved Successfully ";
                ModelState.Clear();
            }
            else
            {
                ViewBag.Message = "Saving UnSuccessfull ";
            }

            ViewBag.DepartmentList = DepartmentModel.FetchList(dept);
            return View("List");
        }
        [Route("Department/Edit/{Id?}")]
        public ActionResult Edit(int Id)
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            Department dept = new Department();
            dept.Id = Id;
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            dept.Createdby = Convert.ToInt64(authentctionModel.EmployeeId);
            dept.CreatedDate = DateTime.Now;
            dept.IsActive = true;
            ViewBag.DepartmentList = DepartmentModel.SelectDepartmentList(dept);
            ViewBag.DepartmentLevelList = "";
            // dept is replaced by the stored record, which can be null, so Flag is set only when a
            // record was found.
            dept = DepartmentModel.FetchObject(dept);
            ViewBag.Message ="";
            ViewBag.DomainControllerList = DomainNameList();
            if (dept != null)
            {
                dept.Flag = (int)CommonModel.FLAG.UPDATE;
            }
           // The view receives the stored record, or null when none was found.
           return View("Edit",dept);
        }
        [Route("Department/Delete/{Id?}")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int Id)
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            Department dept = new Department();
            dept.Id = Id;
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            dept.Createdby = Convert.ToInt64(authentctionModel.EmployeeId);
            dept.CreatedDate = DateTime.Now;
            dept.IsActive = true;
            // Delete sends the same tenant-stamped object with the DELETE flag.
            dept.Flag = (int)CommonModel.FLAG.DELETE;
            DepartmentModel dptModel = new DepartmentModel();
            // The result of IUDAction is not checked and no message is set, so the list is
            // rendered the same way whatever the outcome.
            dptModel.IUDAction(dept);
            ViewBag.DepartmentList = DepartmentModel.FetchList(dept);
            return View("List");
        }
        public JsonResult Managers(int Id)
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            Employee employee = new Employee();
            employee.DeptId = Id;
            employee.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            employee.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            // The manager list is built from the department id plus the tenant ids, then returned
            // as JSON that GET requests may read.
            ViewBag.ManagerList = EmployeeModel.SelectManagerList(employee);
            return Json(ViewBag.ManagerList, JsonRequestBehavior.AllowGet);
        }
        public JsonResult DepartmentLevels(int Id)
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            Department dept = new Department();
            dept.Id = Id;
            dept.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dept.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            // SearchTypeId is passed to SelectDepartmentLevelList along with the department and
            // tenant ids.
            dept.SearchTypeId = 1;

            ViewBag.DepartmentLevelList = DepartmentModel.SelectDepartmentLevelList(dept);
            return Json(ViewBag.DepartmentLevelList, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Builds the domain-controller SelectList for the Add and Edit forms, keyed only by
        /// company and SaaS id.
        /// </summary>
        private SelectList DomainNameList()
        {
            AppPrincipalModel authentctionModel = AuthentctionModel();
            ActiveDirectory dn = new ActiveDirectory();
            dn.CompanyId = Convert.ToInt64(authentctionModel.CompanyId);
            dn.SaasId = Convert.ToInt64(authentctionModel.SaasId);
            return ActiveDirectoryModel.DomainControllerList(dn);
        }
        /// <summary>
        /// Reads the forms-authentication cookie, decrypts its ticket and deserializes the ticket's
        /// UserData JSON into an AppPrincipalModel. Every action calls this to get its tenant and
        /// employee ids. The cookie must be present, because its Value is read without a check.
        /// </summary>
        private AppPrincipalModel AuthentctionModel()
        {
            HttpCookie authCookie = Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName];
            var ticket = System.Web.Security.FormsAuthentication.Decrypt(authCookie.Value);
            AppPrincipalModel authentctionModel = JsonConvert.DeserializeObject<AppPrincipalModel>(ticket.UserData);
            return authentctionModel;
        }
    }
}
