/*
 * Lists, adds and edits roles through RoleModel. The list, add and edit actions stamp the role
 * with a fixed company id and SaaS id of 1 before calling the model. Add (GET) and Edit both
 * render the Add view, marking the role as an insert or an update. That one form posts back to Add
 * (POST), which saves through IUDAction and then renders the List view with a freshly fetched
 * list.
 */
using IDM_app.Controllers;
using IDM_app.Models;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Controllers
{
    public class RoleController : Controller
    {
        #region Role Privileges
        // GET: Role
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult List()
        {
            Role rle = new Role();
            rle.CompanyId = 1;
            rle.SaasId = 1;
            // The role carries only the tenant ids here and acts as the filter for FetchList; the
            // view reads the result from ViewBag.
            ViewBag.RoleList = RoleModel.FetchList(rle);
            return View();
        }

        [Route("Role/Add")]
        public ActionResult Add()
        {
            Role rle = new Role();
            rle.CompanyId = 1;
            rle.SaasId = 1;
            rle.Createdby = 1;
            rle.CreatedDate = System.DateTime.Now;
            rle.IsActive = true;
            // The POST action never sets Flag, so IUDAction relies on the value the form posts
            // back to choose insert or update.
            rle.Flag = (int)CommonModel.FLAG.INSERT;
            return View(rle);
        }
        [Route("Role/Add")]
        [System.Web.Mvc.HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Add(Role roles)
        {
            Role rle = roles;
            // The tenant, creator, date and active fields are reassigned here, so any posted
            // values for them are replaced.
            rle.CompanyId = 1;
            rle.SaasId = 1;
            rle.Createdby = 1;
            rle.CreatedDate = System.DateTime.Now;
            rle.IsActive = true;
            RoleModel rleModel = new RoleModel();
            int retValue = rleModel.IUDAction(rle);

            if (retValue == (int)CommonModel.Status.Successfull)
            {

                ViewBag.Message = "Saved Successfully ";
                // Clearing ModelState stops the next render from reusing the posted values in
                // place of the model.
                ModelState.Clear();
            }
            else
            {
                ViewBag.Message = "Saving UnSuccessfull ";
            }
            // The List view is rendered directly, not by redirect, so its list must be refetched
            // here with the same tenant ids.
            ViewBag.RoleList = RoleModel.FetchList(rle);
            return View("List");
        }

        [Route("Role/Edit/{Id?}")]
        public ActionResult Edit(int Id)
        {
            Role rle = new Role();
            rle.Id = Id;

            rle.CompanyId = 1;
            rle.SaasId = 1;
            rle.Createdby = 1;
            rle.CreatedDate = System.DateTime.Now;
            rle.IsActive = true;
            // The id and tenant fields set above act as lookup keys, and the fetched role replaces
            // rle.
            rle = RoleModel.FetchObject(rle);
            ViewBag.Message = "";
            // Flag is set after the fetch so the fetched object cannot overwrite it, and the
            // shared Add form posts as an update.
            rle.Flag = (int)CommonModel.FLAG.UPDATE;
            return View("Add", rle);
        }
        #endregion Role Privileges
    }
}
