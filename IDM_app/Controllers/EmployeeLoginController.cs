/*
 * Handles employee sign-in and sign-out with forms authentication cookies. Login looks up the
 * posted credentials through EmployeeLoginModel.FetchObject. On a match it serializes the returned
 * record into an encrypted ticket, stores it in the forms cookie and redirects to the dashboard.
 * HomeController later decrypts that cookie to rebuild the caller's identity, so the serialized
 * fields are what later actions read. SignOut ends the forms session and expires every cookie the
 * request carried.
 */
using IDM_app.Models;
using Newtonsoft.Json;
using Project.Web.Domain.Entities;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Project.Web.Configuration.Manager;
using System.Net.Sockets;


namespace IDM_app.Controllers
{
    public class EmployeeLoginController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
        [HttpPost]
        [AllowAnonymous]
        public ActionResult Login(EmployeeLogin employeeLoginModel)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // A null result is treated as a failed login and sends the user back to
                    // Home/Login with the message in TempData.
                    EmployeeLogin empmodel = EmployeeLoginModel.FetchObject(employeeLoginModel);
                    bool IsExists = false;
                    if (empmodel == null)
                    {
                        ViewBag.Success = "0";
                        ModelState.AddModelError("CustomError", "Incorrect username and/or password");
                        TempData["Message"] = "Incorrect username and/or password";
                        return RedirectToAction("Login", "Home");
                    }
                    else
                    {
                        // Only an exactly empty user name is rejected here, and it re-renders the
                        // Login view instead of redirecting.
                        if (empmodel.UserName != string.Empty)
                        {
                            IsExists = true;
                            // EmployeeId is copied from Id before serializing so the ticket JSON
                            // carries it; HomeController._Menu reads EmployeeId from that JSON.
                            empmodel.EmployeeId = empmodel.Id;

                        }
                        if (IsExists)
                        {
                            string UserData = JsonConvert.SerializeObject(empmodel);

                            // Version 1 ticket named by the employee Id, valid for 60 minutes from
                            // now and not persistent, with the whole employee record as JSON user
                            // data.
                            FormsAuthenticationTicket UserTicket = new FormsAuthenticationTicket(1, Convert.ToString(empmodel.Id), DateTime.Now, DateTime.Now.AddMinutes(60), false, UserData);

                            string Enc_UserTicket = FormsAuthentication.Encrypt(UserTicket);

                            // No Expires is set, so the browser keeps this as a session cookie
                            // while the ticket itself limits it to 60 minutes.
                            HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, Enc_UserTicket);

                            Response.Cookies.Add(authCookie);

                            // A separate "lang" cookie carries the user name and lasts one day.
                            HttpCookie myCookie = new HttpCookie("lang");
                            myCookie.Value = empmodel.UserName;
                            myCookie.Expires = DateTime.Now.AddDays(1);
                            Response.Cookies.Add(myCookie);


                            return RedirectToAction("Dashboard", "Home");
                        }

                        else
                        {
                            ViewBag.Success = "0";
                            ModelState.AddModelError("CustomError", "Incorrect username and/or password");
                            return View("Login");
                        }

                    }

                }
                // Reached when model validation fails; the user is redirected back to Index.
                ModelState.AddModelError("CustomError", "Incorrect username and/or password");
                return RedirectToAction("Index");

            }
            catch (Exception ex)
            {

                // Any exception during the lookup or the cookie creation sends the user to the
                // error route, and the exception is not passed along.
                return RedirectToAction("../../Error");
            }
        }
        public ActionResult SignOut()
        {
            FormsAuthentication.SignOut();

            foreach (var Key in Request.Cookies.AllKeys)
            {
                // A cookie cannot be removed from the server side directly. Sending each name
                // again with yesterday's expiry makes the browser discard it, including the forms
                // cookie and "lang".
                Response.Cookies.Add(new HttpCookie(Key) { Expires = DateTime.Now.AddDays(-1) });

            }
            return Redirect("/Home/Login");
        }
    }
}
