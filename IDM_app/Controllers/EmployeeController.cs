/*
 * Handles employee records for the signed-in user's company and SaaS tenant: the profile, the
 * list, add and edit, soft delete, department-change and termination forms, and an approval queue.
 * Most actions first rebuild the caller's AppPrincipalModel from the forms-authentication ticket.
 * They then stamp CompanyId, SaasId and audit fields from it onto the entity, and pass it with a
 * FLAG value to a model's IUDAction or IUDObject. Add and Edit share the Add view and are told
 * apart only by Flag, which SaveEmployee branches on. Requests groups employees by
 * ApprovalStatusId into three queues. ApprovalOrRejectOrDelete settles them, creating or deleting
 * the Active Directory account where a decision calls for it.
 */
using IDM_app.Models;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using static IDM_app.Models.CommonModel;
using Newtonsoft.Json;
using System.Web.Services;
using System.Security.Cryptography;
using Project.Web.Configuration.ActiveDirectory;
using Project.Web.Configuration.Manager;

namespace IDM_app.Controllers
{
    public class EmployeeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Shows the signed-in user's own record. A lookup Employee carries the principal's
        /// EmployeeId, CompanyId and SaasId, and FetchObject replaces it with the stored record
        /// that the view receives.
        /// </summary>
        public ActionResult Profiles()
        {
            AppPrincipalModel apm = AuthentctionModel();

            object pagePrivilege = PrivilegeModel.FetchPagePrivilege(apm, (long)PageCode.EmployeeProfile);
            Employee employee = new Employee();
            employee.Id = Convert.ToInt64(apm.EmployeeId);
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            employee = EmployeeModel.FetchObject(employee);

            return View(employee);

        }
        public ActionResult List()
        {
            AppPrincipalModel apm = AuthentctionModel();

            object pagePrivilege = PrivilegeModel.FetchPagePrivilege(apm, (long)PageCode.EmployeeList);
            ViewBag.PagePrivilege = pagePrivilege;

            Employee employee = new Employee();
            // The query carries the signed-in user's own Id as well as the tenant keys;
            // SaveEmployee rebuilds exactly this shape before reloading the same list.
            employee.Id = Convert.ToInt64(apm.EmployeeId);
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);

            EmployeeModel employeeModel = new EmployeeModel();
            ViewBag.EmployeeList = employeeModel.FetchList(employee);
            // Picks up the message the Termination post stores before redirecting here; TempData
            // lasts only into the next request, so a direct visit shows nothing.
            ViewBag.Message = TempData["Message"];

            return View();
        }
        /// <summary>
        /// Prepares a blank add form. Values bound from the request are kept except Id, tenant
        /// keys, creator and dates, which are overwritten. Flag INSERT sends SaveEmployee down its
        /// new-record path.
        /// </summary>
        [Route("Employee/Add")]
        public ActionResult Add(Employee employee)
        {
            // Dropdown sources for the Add view; Edit fills the same set plus ManagerList.
            ViewBag.EmployeeTypeList= EmployeeModel.FetchEmployeeTypeList();
            ViewBag.EmployeeSubTypeList = EmployeeModel.FetchEmployeeSubTypeList();
            ViewBag.DepartmentList= EmployeeModel.FetchDepartmentList();
            ViewBag.JobRoleList= EmployeeModel.FetchEmployeeRoleList();
            ViewBag.EntitlementList= EmployeeModel.FetchEntitlementList();

            AppPrincipalModel apm = AuthentctionModel();
            // One call feeds both JoiningDate and CreatedDate, so the two always match on a new
            // form.
            DateTime databaseDateTime = CommonModel.DataBaseDateTime();

            employee.Id =0;
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            employee.Createdby = Convert.ToInt64(apm.EmployeeId);
            employee.JoiningDate = databaseDateTime ;
            employee.CreatedDate = databaseDateTime;

            employee.IsActive = true;
            employee.Flag= (int)FLAG.INSERT;

            // Starts empty; only Edit fills it, from SelectManagerList for the loaded record.
            ViewBag.ManagerList = "";
            ViewBag.Message = "";
            object pagePrivilege = PrivilegeModel.FetchPagePrivilege(apm, (long)PageCode.EmployeeList);
            ViewBag.PagePrivilege = pagePrivilege;

            return View(employee);
        }
        /// <summary>
        /// Inserts or updates an employee, then for new records creates a login and may notify the
        /// manager, and finally renders the refreshed List view.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult SaveEmployee(Employee employee)
        {
            try
            {
                // Calls CommonModel's AuthentctionModel. The unqualified calls in the other
                // actions resolve to the private helper at the end of this class instead.
                AppPrincipalModel apm = CommonModel.AuthentctionModel();
                DateTime databaseDateTime = CommonModel.DataBaseDateTime();
                // Any type other than OnsiteEmployee becomes Confirmed at once. A new
                // OnsiteEmployee (Id 0) becomes PendingApproval. An OnsiteEmployee being edited
                // keeps the ApprovalStatusId posted with the form.
                if (employee.TypeId != (long)CommonModel.Entity.OnsiteEmployee)
                    employee.ApprovalStatusId = (int)Status.Confirmed;
                else if(employee.Id==0)
                    employee.ApprovalStatusId = (int)Status.PendingApproval;


                // Tenant and audit fields always come from the principal and replace whatever was
                // posted; CreatedDate is reset on edits as well.
                employee.CompanyId = Convert.ToInt64(apm.CompanyId);
                employee.SaasId = Convert.ToInt64(apm.SaasId);
                employee.Createdby = Convert.ToInt64(apm.EmployeeId);
                employee.CreatedDate = databaseDateTime;
                employee.ModifiedDate = databaseDateTime;

                employee.IsActive = true;
                EmployeeModel empModel = new EmployeeModel();
                // The returned value is used as the employee's Id: above zero counts as saved,
                // zero or less as a failure.
                long EmployeeId = empModel.IUDAction(employee);

                // Runs for any saved record not flagged UPDATE. The login uses the first name as
                // username, a password from SetSecurePassword and the role chosen on the form.
                if (employee.Flag != (int)FLAG.UPDATE && EmployeeId > 0)
                {
                    EmployeeLogin employeeLogin = new EmployeeLogin();
                    employeeLogin.Id = 0;
                    employeeLogin.EmployeeId = EmployeeId;
                    employeeLogin.RoleId = employee.RoleId;
                    employeeLogin.UserName = employee.FirstName;
                    employeeLogin.Password = CommonModel.SetSecurePassword();
                    employeeLogin.CompanyId = Convert.ToInt64(apm.CompanyId);
                    employeeLogin.SaasId = Convert.ToInt64(apm.SaasId);
                    employeeLogin.Createdby = Convert.ToInt64(apm.EmployeeId);
                    employeeLogin.CreatedDate = databaseDateTime;
                    employeeLogin.Modifiedby = Convert.ToInt64(apm.EmployeeId);
                    employeeLogin.ModifiedDate = databaseDateTime;
                    employeeLogin.IsActive = true;
                    employeeLogin.Flag = (int)FLAG.INSERT;

                    EmployeeManagementModel employeemanagementmodel = new EmployeeManagementModel();

                    employeemanagementmodel.IUDAction(employeeLogin);
                }

               
                if (EmployeeId > 0)
                {
   
                    // Only new records left pending get a notification, which under the rule above
                    // means newly added onsite employees.
                    if (employee.Flag != (int)FLAG.UPDATE && employee.ApprovalStatusId == ((long)Status.PendingApproval))
                    {
                        EmailSubject emailSubject = new EmailSubject();
                        emailSubject.ApprovalStatusId = employee.ApprovalStatusId;
                        emailSubject.CompanyId = Convert.ToInt64(apm.CompanyId);
                        emailSubject.SaasId = Convert.ToInt64(apm.SaasId);
                        // The subject is looked up by approval status for the tenant. The variable
                        // named Body holds that subject and becomes SendEmail's second argument.
                        emailSubject = EmailSubjectModel.FetchObject(emailSubject);
                        string Body = emailSubject.Subject;
                        // Re-fetching by the new Id supplies ManagerEmail, the recipient, and the
                        // fields the email template reads.
                        employee.Id = EmployeeId;

                        employee.CompanyId = Convert.ToInt64(apm.CompanyId);
                        employee.SaasId = Convert.ToInt64(apm.SaasId);
                        employee.Createdby = Convert.ToInt64(apm.EmployeeId);
                        employee = EmployeeModel.FetchObject(employee);
  
                        string EmailTo = employee.ManagerEmail;
                        EmailDetails emailDetails = new EmailDetails();
                        emailDetails.CompanyId = Convert.ToInt64(apm.CompanyId);
                        emailDetails.SaasId = Convert.ToInt64(apm.SaasId);
                        List<EmailDetails> mailDetails = EmailDetailsModel.FetchList(emailDetails);

                        // The branch depends on the TypeId of the re-fetched record. Both branches
                        // send the same template; any other type sends nothing.
                        if (employee.TypeId == (long)CommonModel.Entity.Employee)
                        {
                            string Message = EmailTemplatesModel.NewEmployeeCreationEmail(employee);
                            string Signature = "";
                            CommonModel.SendEmail(EmailTo, Body, Message, Signature);    

                        }

                        else if (employee.TypeId == (long)CommonModel.Entity.Nonemployee || employee.TypeId == (long)CommonModel.Entity.Vendor || employee.TypeId == (long)CommonModel.Entity.Contractor)
                        {
                            string Message = EmailTemplatesModel.NewEmployeeCreationEmail(employee);
                            string Signature = "";
                            CommonModel.SendEmail(EmailTo, Body, Message, Signature);

                        }
                    }
                    ViewBag.Message = "Saved Successfully ";
                }
                else
                {
                    ViewBag.Message = "Saving UnSuccessfull ";
                }
               
                object pagePrivilege = PrivilegeModel.FetchPagePrivilege(apm, (long)PageCode.EmployeeList);
                ViewBag.PagePrivilege = pagePrivilege;

                // The employee object is reused as the list query: its Id is reset to the
                // signed-in user's so FetchList gets the same inputs as List.
                employee.Id = Convert.ToInt64(apm.EmployeeId);
                employee.CompanyId = Convert.ToInt64(apm.CompanyId);
                employee.SaasId = Convert.ToInt64(apm.SaasId);

                ViewBag.EmployeeList = empModel.FetchList(employee);

                // Renders List directly rather than redirecting, so ViewBag.Message and the
                // freshly set list reach the view.
                return View("List");
            }
            catch (Exception)
            {
                // Any exception from the save, login insert, mail or list reload ends here. Writes
                // that already succeeded are not undone by this method.
                return RedirectToAction("../../Error");
            }

        }
        /// <summary>
        /// Loads one employee within the caller's tenant and reuses the Add view. Flag UPDATE makes
        /// SaveEmployee skip login creation and the notification.
        /// </summary>
        [Route("Employee/Edit/{Id?}")]
        public ActionResult Edit (int Id)
        {
            AppPrincipalModel apm = AuthentctionModel();
            Employee employee = new Employee();
            employee.Id = Id;
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            employee = EmployeeModel.FetchObject(employee);

            ViewBag.EmployeeTypeList = EmployeeModel.FetchEmployeeTypeList();
            ViewBag.EmployeeSubTypeList = EmployeeModel.FetchEmployeeSubTypeList();
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();
            ViewBag.JobRoleList = EmployeeModel.FetchEmployeeRoleList();
            ViewBag.ManagerList =  EmployeeModel.SelectManagerList(employee);
            ViewBag.EntitlementList = EmployeeModel.FetchEntitlementList();
            ViewBag.Message = "";

            // Set after the fetch, because FetchObject's result replaces the employee object.
            employee.Flag = (int)FLAG.UPDATE;

            return View("Add", employee);


        }
        /// <summary>
        /// Marks one employee inactive: the record goes to IUDAction with IsActive false and Flag
        /// DELETE, then the list is reloaded into the List view.
        /// </summary>
        [Route("Employee/Delete/{Id?}")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int Id)
        {
            AppPrincipalModel apm = AuthentctionModel();
            // Requires the IsDelete right on the employee-list page; without it the request ends
            // with a 403 HttpException before anything is written.
            if (!PrivilegeModel.FetchPagePrivilege(apm, (long)PageCode.EmployeeList).IsDelete)
                throw new HttpException(403, "Forbidden");
            Employee employee = new Employee();
            employee.Id = Id;
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            employee.IsActive = false;
            employee.Flag= (int)FLAG.DELETE;
            EmployeeModel empModel = new EmployeeModel();
            empModel.IUDAction(employee);


            ViewBag.EmployeeList = empModel.FetchList(employee);
        
            return View("List");
        }
        public ActionResult Manage()
        {
            return View();
        }
        public ActionResult Approve()
        {
            return View();
        }
        /// <summary>
        /// Reached at Employee/ReRegister through attribute routing.
        /// </summary>
        [Route("Employee/ReRegister")]
        public ActionResult ReRegistration()
        {
            return View();
        }
        public ActionResult ManageEmployees()
        {
            return View();
        }
        /// <summary>
        /// Blank department-change form: dropdowns of the tenant's employees and of departments,
        /// with an Employee carrying only tenant keys as the model.
        /// </summary>
        public ActionResult DepartmentChange()
        {
            AppPrincipalModel apm = AuthentctionModel();

            Employee employee = new Employee();
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();

            return View(employee);
        }
        /// <summary>
        /// Records a department change as a new DepartmentDetails row with status
        /// ActionStatus.DepartmentChange. It starts at the posted FromDate, and ChangeTo is null so
        /// the period stays open. The employee row itself is not written by this method.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DepartmentChange(Employee employee)
        {
            DateTime databaseDateTime = CommonModel.DataBaseDateTime();
            AppPrincipalModel apm = AuthentctionModel();

            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            employee.Flag = (int)FLAG.SELECT;

            DepartmentChangeModel departmentChange = new DepartmentChangeModel();
            DepartmentDetails department = new DepartmentDetails();
            department.EmployeeId = employee.Id;
            department.DeptId = employee.DeptId;
            // Requests' department-change queue filters employees on this same status value.
            department.ApprovalStatusId = (int)ActionStatus.DepartmentChange;
            department.ChangeFrom = employee.FromDate;
            department.ChangeTo = null;
            department.Remarks = employee.Remarks;
            department.CompanyId = Convert.ToInt64(apm.CompanyId);
            department.SaasId = Convert.ToInt64(apm.SaasId);
            department.Createdby = Convert.ToInt64(apm.EmployeeId);
            department.Modifiedby = Convert.ToInt64(apm.EmployeeId);
            department.CreatedDate = databaseDateTime;
            department.ModifiedDate = databaseDateTime;
            department.IsActive = true;
            department.Flag = (int)FLAG.INSERT;
            departmentChange.IUDAction(department);



            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();

            return RedirectToAction("List","Employee");
        }
        /// <summary>
        /// Prefills the DepartmentChange view for one employee, taking the dropdowns and the record
        /// from the caller's tenant.
        /// </summary>
        [Route("Employee/EmployeeDepartmentChange/{Id?}")]
        public ActionResult EmployeeDepartmentChange(int Id)
        {
            AppPrincipalModel apm = AuthentctionModel();
            DateTime databaseDateTime = CommonModel.DataBaseDateTime();
            Employee employee = new Employee();
            employee.Id = Id;
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();

            employee = EmployeeModel.FetchObject(employee);
            // A stored FromDate is kept. When it is null, the form opens with the current
            // DataBaseDateTime value, so a record with no date shows the present date and time.
            employee.FromDate = (employee.FromDate == null) ? databaseDateTime : employee.FromDate;

            return View("DepartmentChange", employee);
        }
        /// <summary>
        /// The route template has no Id segment, so Id binds from the query string or form, as in
        /// EmployeeTermination?Id=5. The record opens in the Termination view.
        /// </summary>
        [Route("EmployeeTermination")]
        public ActionResult EmployeeTermination(int Id)
        {
            AppPrincipalModel apm = AuthentctionModel();
            Employee employee = new Employee();
            employee.Id = Id;
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();

            employee = EmployeeModel.FetchObject(employee);
            return View("Termination", employee);
        }
        /// <summary>
        /// Blank termination form with the tenant's employees and departments for the dropdowns.
        /// </summary>
        public ActionResult Termination()
        {
            AppPrincipalModel apm = AuthentctionModel();
            Employee employee = new Employee();
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);

            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();

            return View(employee);
        }
        /// <summary>
        /// Shows the approval queues, gated by the EmployeeRequest page privilege passed to the
        /// view.
        /// </summary>
        public ActionResult Requests()
        {
            AppPrincipalModel apm = AuthentctionModel();

            object pagePrivilege = PrivilegeModel.FetchPagePrivilege(apm, (long)PageCode.EmployeeRequest);
            ViewBag.PagePrivilege = pagePrivilege;

            Employee employee = new Employee();
            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            // Each queue is an exact ApprovalStatusId match: pending onboarding, termination, and
            // department change. Each call fetches the tenant's full list again.
            ViewBag.EmployeeApprovalList = EmployeeFilteredList(employee, (int)OnboardingStatus.Pending);
            ViewBag.EmployeeTerminationList = EmployeeFilteredList(employee, (int)ActionStatus.Termination);
            ViewBag.DepartmentChangeList = EmployeeFilteredList(employee, (int)ActionStatus.DepartmentChange);

            return View();
        }

        /// <summary>
        /// Settles one queued request for employee Id; Id2 names the decision. Each known value
        /// sets the matching status. Any other value leaves Id and ApprovalStatusId as a new
        /// Employee has them, and the update below still runs.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ApprovalOrRejectOrDelete(int Id, string Id2)
        {
            AppPrincipalModel appPrincipalModel = AuthentctionModel();
            Employee employee = new Employee();

            if (Id2 == "ApprovalConfirmed")
            {
                employee.Id = Id;
                employee.ApprovalStatusId = (int)OnboardingStatus.Approved;
            }
            else if (Id2 == "ApprovalReject")
            {
                employee.Id = Id;
                employee.ApprovalStatusId = (int)OnboardingStatus.Rejected;

            }
            else if (Id2 == "TerminationRejected")
            {
                employee.Id = Id;
                employee.ApprovalStatusId = (int)ActionStatus.TerminationRejected;
            }
            else if (Id2 == "TerminationConfirmed")
            {
                employee.Id = Id;
                employee.ApprovalStatusId = (int)ActionStatus.TerminationConfirmed;
            }
            else if (Id2 == "DepartmentChangeRejected")
            {
                employee.Id = Id;
                employee.ApprovalStatusId = (int)ActionStatus.DepartmentRejected;
            }
            else if (Id2 == "DepartmentChangeConfirmed")
            {
                employee.Id = Id;
                employee.ApprovalStatusId = (int)ActionStatus.DepartmentConfirmed;
            }

            DateTime databaseDateTime = CommonModel.DataBaseDateTime();
            employee.Createdby = Convert.ToInt64(appPrincipalModel.EmployeeId);
            employee.Modifiedby = Convert.ToInt64(appPrincipalModel.EmployeeId);
            employee.CreatedDate = databaseDateTime;
            employee.ModifiedDate = databaseDateTime;
            employee.CompanyId = Convert.ToInt64(appPrincipalModel.CompanyId);
            employee.SaasId = Convert.ToInt64(appPrincipalModel.SaasId);
            // Whatever the decision, the row is written with IsActive false and Flag APPROVAL.
            employee.IsActive = false;
            employee.Flag = (int)FLAG.APPROVAL;

            EmployeeModel empModel = new EmployeeModel();
            // Here the result is compared with Status.Successfull instead of being read as an Id,
            // as SaveEmployee does.
            long id = empModel.IUDAction(employee);

            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            // Directory settings and the tenant's email templates are loaded before the outcome is
            // known, so rejections load them too.
            ActiveDirectorySettings activeDirectorySettings = activeDirectoryModel.ActiveDirectorySettings();
            EmailDetails emailDetails = new EmailDetails();
            emailDetails.CompanyId = Convert.ToInt64(appPrincipalModel.CompanyId);
            emailDetails.SaasId = Convert.ToInt64(appPrincipalModel.SaasId);
            List<EmailDetails> ListEmailDetails = EmailDetailsModel.FetchList(emailDetails);
            
            if (id == (long)Status.Successfull)
            {
                if (employee.ApprovalStatusId == (long)OnboardingStatus.Approved)
                {
                    employee.Id = Id;
                    employee.ApprovalStatusId = (int)OnboardingStatus.Approved;
                    Employee emp = EmployeeModel.FetchObject(employee);
                    ActiveDirectory result = activeDirectoryModel.FetchOUbyEmployeeId(employee);
                    // Copied as assigned: the lookup's OU goes into DistinguishedName and its
                    // DistinguishedName into OUManager.
                    emp.DistinguishedName = result.OU;
                    emp.OUManager = result.DistinguishedName;
                    emp.Email = emp.FirstName + "@" + result.DomainName;
                    activeDirectoryModel.CreateNewUser(emp, activeDirectorySettings);
                    // Matched by exact TemplateName. If no template has that name, FirstOrDefault
                    // yields null and the SendEmail line throws.
                    EmailDetails itSupport_template = ListEmailDetails.Where(x => x.TemplateName == "IT Support Team").FirstOrDefault();

                    string body = EmailUserRegistrationModel.ITSupportTemplate(emp, itSupport_template);
                    string Signature = "";
                    CommonModel.SendEmail(itSupport_template.Email, itSupport_template.EN_Subject, body, Signature);

                }

                // A confirmed termination removes the directory account through DeleteUser.
                // Department decisions and rejections get no directory or email step.
                if (employee.ApprovalStatusId == (long)ActionStatus.TerminationConfirmed)
                {
                    employee.Id = Id;
                    employee.ApprovalStatusId = (int)ActionStatus.TerminationConfirmed;
                    Employee emp = EmployeeModel.FetchObject(employee);
                    ActiveDirectory result = activeDirectoryModel.FetchOUbyEmployeeId(employee);
                    emp.DistinguishedName = result.OU;
                    emp.OUManager = result.DistinguishedName;
                    activeDirectoryModel.DeleteUser(emp, activeDirectorySettings);
                }
            }

            // The employee object now holds the tenant keys set above, so it serves as the query
            // for refreshing all three queues.
            ViewBag.EmployeeApprovalList = EmployeeFilteredList(employee, (int)OnboardingStatus.Pending);
            ViewBag.EmployeeTerminationList = EmployeeFilteredList(employee, (int)ActionStatus.Termination);
            ViewBag.DepartmentChangeList = EmployeeFilteredList(employee, (int)ActionStatus.DepartmentChange);

            return View("Requests");

        }

        /// <summary>
        /// Fetches every employee the query returns and keeps those whose ApprovalStatusId equals
        /// StatusId, filtered in memory; an empty fetch gives an empty list.
        /// </summary>
        private List<Employee> EmployeeFilteredList (Employee employee, int StatusId)
        {
            EmployeeModel empModel = new EmployeeModel();
            List<Employee> employeeList = empModel.FetchList(employee);
            List<Employee> filteredList = employeeList.Where(x => x.ApprovalStatusId == StatusId).ToList();

            return filteredList;
        }

        /// <summary>
        /// The submit button's value picks the path. Save writes the record through IUDObject with
        /// Flag DELETE. Search loads the record for the posted Id. Any other value just redisplays
        /// the form.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Termination(Employee employee, string submit)
        {
            AppPrincipalModel apm = AuthentctionModel();

            employee.CompanyId = Convert.ToInt64(apm.CompanyId);
            employee.SaasId = Convert.ToInt64(apm.SaasId);
            employee.Createdby = Convert.ToInt64(apm.EmployeeId);
            // Uses the web server's local clock, unlike the DataBaseDateTime used by the other
            // writes in this controller.
            employee.CreatedDate = System.DateTime.Now;
            employee.IsActive = true;
            employee.Flag = (int) FLAG.DELETE;

            ViewBag.EmployeeList = EmployeeModel.FetchEmployeeList(employee);
            ViewBag.DepartmentList = EmployeeModel.FetchDepartmentList();

            int status = 0;

            if (submit == "Save")
            {
                status = EmployeeModel.IUDObject(employee);

                if (status == (long)Status.Successfull)
                {
                    // Stored in TempData so it survives the redirect; List copies it into
                    // ViewBag.Message.
                    TempData["Message"] = "Saved Successfully ";
                    return RedirectToAction("List");
                }
                else
                {
                    ViewBag.Message = "Saving UnSuccessfull ";
                }
            }
            else if (submit == "Search")
            {
                // When nothing is found, the posted employee stays as the model.
                dynamic employeeDTO = EmployeeModel.FetchObject(employee);
                if (employeeDTO != null)
                {
                    employee = employeeDTO;
                }
            }

            return View(employee);
        }

        /// <summary>
        /// Rebuilds the principal by decrypting the forms-authentication ticket and deserializing
        /// its UserData JSON into AppPrincipalModel. With no such cookie the cookie is null and
        /// reading Value throws, so every caller needs a signed-in request.
        /// </summary>
        private AppPrincipalModel AuthentctionModel()
        {
            HttpCookie cookie = Request.Cookies[FormsAuthentication.FormsCookieName];
            FormsAuthenticationTicket Ticket = FormsAuthentication.Decrypt(cookie.Value);
            AppPrincipalModel model = JsonConvert.DeserializeObject<AppPrincipalModel>(Ticket.UserData);
            return model;
        }

    }
}
