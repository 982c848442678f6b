/*
 * Serves pages for browsing organizational units and the users and managers in them. Each action
 * builds a new ActiveDirectoryModel, reads its settings and name list, and passes both, with the
 * requested Id, to the model's fetch methods. The results reach the views through ViewBag. Index
 * and SubOUs share the Index view, while OUManager and OUUsers each fill one list for their own
 * view. Nothing is kept between requests.
 */
using IDM_app.Models;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Controllers
{
    public class ActiveDirectoryController : Controller
    {
        // GET: ActiveDirectory
        public ActionResult Index()
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            // A null Id marks the top-level request, and it is passed to the fetch methods
            // unchanged; ManagersList is never set here, so the Index view gets null for it,
            // unlike after SubOUs.
            string Id = null;
            ViewBag.OrganizationalUnitList = activeDirectoryModel.FetchOrganizationalUnits(ouList, ADsettings, Id);
            ViewBag.UsersList = activeDirectoryModel.FetchUsersByOrganizationalUnit(ouList, ADsettings, Id);
            return View();
        }

        public ActionResult SubOUs(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            ViewBag.OrganizationalUnitList = activeDirectoryModel.FetchOrganizationalUnits(ouList, ADsettings, Id);
            ViewBag.UsersList = activeDirectoryModel.FetchUsersByOrganizationalUnit(ouList, ADsettings, Id);
            ViewBag.ManagersList = activeDirectoryModel.FetchManagersByOrganizationalUnit(ouList, ADsettings, Id);
            // The view is named explicitly; without it MVC would look for a SubOUs view instead of
            // reusing Index.
            return View("Index");
        }

        public ActionResult OUManager(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            // Only the managers list is filled, and it is shown in the Manager view rather than in
            // Index.
            ViewBag.ManagersList = activeDirectoryModel.FetchManagersByOrganizationalUnit(ouList, ADsettings, Id);
            return View("Manager");
        }
        public ActionResult OUUsers(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            ViewBag.UsersList = activeDirectoryModel.FetchUsersByOrganizationalUnit(ouList, ADsettings, Id);
            return View("Users");
        }
        public ActionResult EditOU(string Id)
        {
            // Renders the default EditOU view with no model or ViewBag data.
            return View();
        }

        public ActionResult AddOU(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            // Creation is handed to the Department controller's Add action by a redirect, so the
            // browser makes a fresh GET request there.
            return RedirectToAction("Add", "Department");
        }

        public ActionResult AddUser(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            // Renders the Add view with no model and no ViewBag data.
            return View("Add");
        }
    }
}
