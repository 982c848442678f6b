/*
 * Error endpoints: General renders the Error view with the exception in ViewBag.Message, while the
 * 404 and 403 actions return short plain-text bodies.
 */
using System;
using System.Web.Mvc;


namespace IDM_app.Controllers
{
    public class ErrorsController : Controller
    {
        public ActionResult General(Exception exception)
        {
            ViewBag.Message = exception; 
            return View("Error");
        }

        public ActionResult Http404()
        {
            return Content("Not found", "text/plain");
        }

        public ActionResult Http403()
        {
            return Content("Forbidden", "text/plain");
        }
    }
}
