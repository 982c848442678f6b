/*
 * Registers an MVC area named HR. Its default route maps HR/{controller}/{action}/{id}, with Index
 * as the default action and id optional.
 */
using System.Web.Mvc;

namespace IDM_app.Areas.HR
{
    public class HRAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "HR";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            // The namespace list makes controllers resolve from IDM_app.Controllers, so
            // HR/Role/List would be served by RoleController.List.
            context.MapRoute(
                "HR_default",
                "HR/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "IDM_app.Controllers" }
            );
        }
    }
}
