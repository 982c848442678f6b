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
            List<string> groups = new List<string>();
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
            List<ActiveDirectory> groups = new List<ActiveDirectory>();
            string searchId = Id;
            ViewBag.OrganizationalUnitList = activeDirectoryModel.FetchOrganizationalUnits(ouList, ADsettings, searchId);
            ViewBag.UsersList = activeDirectoryModel.FetchUsersByOrganizationalUnit(ouList, ADsettings, searchId);
            ViewBag.ManagersList = activeDirectoryModel.FetchManagersByOrganizationalUnit(ouList, ADsettings, searchId);
            return View("Index");
        }

        public ActionResult OUManager(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            string searchId = Id;
            ViewBag.ManagersList = activeDirectoryModel.FetchManagersByOrganizationalUnit(ouList, ADsettings, searchId);
            return View("Manager");
        }
        public ActionResult OUUsers(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            string searchId = Id;
            ViewBag.UsersList = activeDirectoryModel.FetchUsersByOrganizationalUnit(ouList, ADsettings, searchId);
            return View("Users");
        }
        public ActionResult EditOU(string Id)
        {
            return View();
        }

        public ActionResult AddOU(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            return RedirectToAction("Add", "Department");
        }

        public ActionResult AddUser(string Id)
        {
            ActiveDirectoryModel activeDirectoryModel = new ActiveDirectoryModel();
            var ADsettings = activeDirectoryModel.ActiveDirectorySettings();
            var ouList = activeDirectoryModel.ActiveDirectoryNameList();
            Employee employee = new Employee();
            return View("Add");
        }
    }
}
