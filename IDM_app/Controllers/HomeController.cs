/*
 * Serves the home pages for signed-in employees. Dashboard and the _Menu child action rebuild the
 * caller's identity by decrypting the forms cookie set at login. They deserialize its JSON user
 * data into AppPrincipalModel, then pass company, SaasId and role ids to the data layer. Dashboard
 * fetches department figures but renders a column chart built from fixed series. Login shows any
 * message left in TempData by a failed login, and Registration hands the posted user to
 * Register.IUDAction.
 */
using IDM_app.Models;
using Newtonsoft.Json;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Security;
using System.Web;
using DotNet.Highcharts;
using DotNet.Highcharts.Enums;
using DotNet.Highcharts.Options;
using DotNet.Highcharts.Helpers;
using Project.Web.Configuration.Manager;
using Project.Web.Configuration.Manager.Register;

namespace IDM_app.Controllers
{
    public class HomeController : Controller
    {
        [AllowAnonymous]
        public ActionResult Login()
        {
            // TempData is cleared once read, so the failure message set by
            // EmployeeLoginController.Login shows once and is gone on refresh.
            ViewBag.Message = TempData["Message"];
            return View();
        }

        public ActionResult Dashboard()
        {
            // Needs the forms cookie from login; see AuthentctionModel.
            AppPrincipalModel AuthModel = AuthentctionModel();

            Dashboard dashboardModel = new Dashboard();
            // DayCount and DepartmentId are fixed at 2 for every request; only CompanyId and
            // SaasId come from the caller.
            dashboardModel.DayCount = 2;
            dashboardModel.DepartmentId = 2;
            dashboardModel.CompanyId = Convert.ToInt64(AuthModel.CompanyId);
            dashboardModel.SaasId = Convert.ToInt64(AuthModel.SaasId);
            List<Dashboard> dbDashboardList = DashboardModel.FetchList(dashboardModel);
            String result = JsonConvert.SerializeObject(dbDashboardList);

            // The categories and series below are literal values, so every user sees the same
            // chart.
            var chart = new Highcharts("columnchart")
              .InitChart(new DotNet.Highcharts.Options.Chart
              {
                  Type = DotNet.Highcharts.Enums.ChartTypes.Column,
                  BackgroundColor = new BackColorOrGradient(System.Drawing.Color.AliceBlue),
                  Style = "fontWeight: 'bold', fontSize: '17px'",
                  BorderColor = System.Drawing.Color.LightBlue,
                  BorderRadius = 0,
                  BorderWidth = 2
              })
              .SetTitle(new Title { Text = "Departmentwise Contract Expiry" })
              .SetSubtitle(new Subtitle { Text = "Played 9 Years Together From 2021 To 2022" })
              .SetXAxis(new XAxis
              {
                  Type = DotNet.Highcharts.Enums.AxisTypes.Category,
                  Title = new XAxisTitle { Text = "Years", Style = "fontWeight: 'bold', fontSize: '17px'" },
                  Categories = new[] { "2004", "2005", "2006", "2007", "2008", "2009", "2010", "2011", "2012" }
              })

              .SetYAxis(new YAxis
              {

                  Title = new YAxisTitle { Text = "Runs", Style = "fontWeight: 'bold', fontSize: '17px'" },
                  ShowFirstLabel = true,
                  ShowLastLabel = true,
                  Min = 0


              })
              .SetLegend(new Legend
              {
                  Enabled = true,
                  BorderColor = System.Drawing.Color.CornflowerBlue,
                  BorderRadius = 6,
                  BackgroundColor = new BackColorOrGradient(System.Drawing.Color.AliceBlue)
              })
              .SetSeries(new[]
                        {
                    new Series { Name = "Sachin Tendulkar", Data = new Data(new object[] { 812, 412, 628,1425, 460, 972, 204, 513, 315 }) },
                    new Series { Name = "M S Dhoni",  Data = new Data(new object[] { 19, 895, 821, 1103, 1097, 1198, 600, 764, 524 }) },
                      });

            // The Highcharts object itself is the view model the Dashboard view renders.
            return View(chart);
        }
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }
        
        public ActionResult Registration()
        {
            return View();
        }
        /// <summary>
        /// The post is rejected unless the form carries a matching anti-forgery token.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Registration(Users usersModel)
        {
            // Whatever IUDAction returns is not used, and the Registration view is shown again
            // without a model.
            Register.IUDAction(usersModel);
            return View();
        }
        /// <summary>
        /// ChildActionOnly lets this be rendered only from within a view, such as a layout, and not
        /// requested by URL.
        /// </summary>
        [ChildActionOnly]
        public PartialViewResult _Menu()
        {
            AppPrincipalModel AuthModel = AuthentctionModel();
            Privilege privilegeModel = new Privilege();
            // These ids come from the ticket JSON; EmployeeId is present because Login copies Id
            // into it before serializing.
            privilegeModel.EmployeeId = Convert.ToInt64(AuthModel.EmployeeId);
            privilegeModel.RoleId = Convert.ToInt64(AuthModel.RoleId);
            privilegeModel.CompanyId = Convert.ToInt64(AuthModel.CompanyId);
            privilegeModel.SaasId = Convert.ToInt64(AuthModel.SaasId);
            // The caller is recorded as creator with the current time and the record is marked
            // active.
            privilegeModel.Createdby = Convert.ToInt64(AuthModel.EmployeeId);
            privilegeModel.CreatedDate = DateTime.Now;
            privilegeModel.IsActive = true;

            // The returned privilege list is the model the _Menu partial renders.
            List<Privilege> privileges = PrivilegeModel.FetchObject(privilegeModel);

            return PartialView("_Menu", privileges);
        }
        /// <summary>
        /// Reads the forms cookie, decrypts the ticket and deserializes its user data. Callers must
        /// run only when the request carries the cookie set by EmployeeLoginController.Login.
        /// </summary>
        private AppPrincipalModel AuthentctionModel()
        {
            HttpCookie authCookie = Request.Cookies[FormsAuthentication.FormsCookieName];
            FormsAuthenticationTicket UserTicket = FormsAuthentication.Decrypt(authCookie.Value);
            // Newtonsoft fills only the properties whose JSON names match AppPrincipalModel; the
            // rest keep their default values.
            AppPrincipalModel AuthModel = JsonConvert.DeserializeObject<AppPrincipalModel>(UserTicket.UserData);
            return AuthModel;
        }
       
    }
}
