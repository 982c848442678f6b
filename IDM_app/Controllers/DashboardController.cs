/*
 * Serves the dashboard page by rendering its default Index view with no model.
 */
using System;
using System.DirectoryServices;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Controllers
{
    public class DashboardController : Controller
    {
        // GET: Dashboard
        public ActionResult Index()
        {
            return View();
        }
    }
}
