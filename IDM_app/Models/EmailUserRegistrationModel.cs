/*
 * Composes HTML email bodies about a newly created user account: notices to IT support, HR and
 * administration staff, and a completion notice to the user. Each notice is a right-aligned Arabic
 * block, a divider, then an English block with the same facts. The policy and welcome bodies are
 * instead loaded from HTML files under ~/Service, and the welcome body has placeholders filled in.
 * Every method returns a string and keeps no state between calls, so they can be called in any
 * order.
 */
using Project.Web.Configuration.Manager.Employee;
using Project.Web.Domain.Entities;
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;

namespace IDM_app.Models
{
    public class EmailUserRegistrationModel
    {
        /// <summary>
        /// Builds the IT support notice from the employee's name, sub-type, department, OUManager,
        /// mobile, login name and joining date. The Arabic part writes each value before its label;
        /// the English part writes the label first. ToString is called on FirstName, MiddleName,
        /// LastName, SubTypeName, DepartmentName and Mobile, so a null in any of them throws before
        /// anything is returned.
        /// </summary>
        public static string ITSupportTemplate(Employee employee, EmailDetails emailDetailsList)
        {
            string templatedata = string.Empty;
            //Arabic
            templatedata += "<div style='text-align:right'>";
            //arabic
            //2
            templatedata += "السادة موظفي الدعم التقني \n<br><br>";
            //2
            templatedata += "يرجى أخذ العلم بأنه قد تم انشاء حساب دخول لموظف جديد حسب المعلومات أدناه. كما يرجى إجراء المطلوب كلٌ حسب مسؤولياته<br><br>";
            //3
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString());
            //3
            templatedata += ": اسم الموظف";
            //4
            templatedata += "<br>";
            //4
            //5
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.SubTypeName.ToString());
            //5
            templatedata += " : نوع الموظف";
            //6
            templatedata += "<br>";
           
            //6
            //7
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.DepartmentName.ToString());
            //7
            templatedata += " : القسم";
            //8
            templatedata += "<br>";
            //8
            //9
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.OUManager);
            //9
            templatedata += " : الإدارة";
            //10
            templatedata += "<br>";
            //10
            //11
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.Mobile.ToString());
            //11
            templatedata += " : رقم الموبايل";
            //12
            templatedata += "<br>";
            //12
            //13
            templatedata += "XXXX : جهاز حاسوب";
            //14
            templatedata += "<br>";
            //14
            //15
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.FirstName);
            //15
            templatedata += " : اسم المستخدم";
            //16
            templatedata += "<br>";
            //17
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.Mobile);
            //18
            templatedata += " : هاتف للمكتب";
            //18
            templatedata += "<br>";
            //19
            templatedata = templatedata + (employee.JoiningDate.ToString());
            //19
            templatedata += ": تاريخ التعيين";
            //20
            templatedata += "<br><br>";
            //20
            //21
            templatedata += "شكرا لكم،<br>الهيئة العامة النموذجية</div><br>";

            // CompanyName is appended after the closing div, so it renders outside the
            // right-aligned Arabic block. It is HTML-encoded like the other employee values.
            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            //21

            templatedata += "<br><br><br><br><hr><br><br><br><br>";
            //ENGLISH
            templatedata += "Dear IT Support Team,\n<br><br>";
            // The English part repeats the Arabic fields in the same order, label then value, with
            // each line ending in a break.
            templatedata += "New User was created as per the below information. Kindly do the required each according to his/her responsibilities.<br><br>";

            // The three name parts are joined with single spaces before encoding; for example,
            // "A", "B" and "C" become "A B C".
            templatedata += "Employee Name:  " + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString()) + " <br/>";

            templatedata += "Employee Type: " + HttpUtility.HtmlEncode(employee.SubTypeName.ToString()) + "<br>";
            templatedata += "Department :  " + HttpUtility.HtmlEncode(employee.DepartmentName.ToString()) + " <br/>";
            templatedata += "Directorate : " + HttpUtility.HtmlEncode(employee.OUManager) + "<br>";
            templatedata += "Mobile No : " + HttpUtility.HtmlEncode(employee.Mobile.ToString()) + "<br>";
            templatedata += "PC : XXXX<br>";
            // The login name shown is FirstName, the same value the Arabic block lists under its
            // user name label.
            templatedata += "User Login Name : " + HttpUtility.HtmlEncode(employee.FirstName) + "<br>";
            // This line shows the same Mobile value as the Mobile No line above.
            templatedata += "Mobile : " + HttpUtility.HtmlEncode(employee.Mobile) + "<br>";
            // JoiningDate is inserted through its own ToString output, without HtmlEncode.
            templatedata += " <p style='padding: 0; margin: 0; '> Date of Joining :  " + employee.JoiningDate.ToString() + " <br/><br/>";
            templatedata += "Thank you,<br>";
            // The company name closes the English block as its sign-off.
            templatedata +=  HttpUtility.HtmlEncode(employee.CompanyName);
            return templatedata;
        }

        /// <summary>
        /// Builds the HR notice with name, department, CprNo, mobile, login name and joining date.
        /// CprNo appears only in this template among the three staff notices.
        /// </summary>
        public static string HRTeamTemplate(Employee employee)
        {
            string templatedata = string.Empty;


            //Arabic
            templatedata += "<div style='text-align:right'>";
            //1
            templatedata += "السادة قسم الموارد البشرية \n<br><br>";
            //1
            templatedata += "يرجى أخذ العلم بأنه قد تم انشاء حساب دخول لموظف جديد حسب المعلومات أدناه. كما يرجى إجراء المطلوب كلٌ حسب مسؤولياته (نقل البصمة، صلاحية بطاقة تصريح الدخول للوزارة)<br><br>";
            //2
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString());
            //2
            templatedata += ": اسم الموظف";
            //3
            templatedata += "<br>";
            //3
            //4
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.DepartmentName.ToString());
            //4
            templatedata += " : القسم";
            //5
            templatedata += "<br>";
            //5
            //6
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.CprNo.ToString());
            //6
            templatedata += " : الرقم الشخصي";
            //7
            templatedata += "<br>";
            //7
            //8
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.Mobile.ToString());
            //8
            templatedata += " : رقم الهاتف\n<br><br>";
            //10
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.FirstName);
            //10
            templatedata += " : اسم المستخدم";
            //11
            templatedata += "<br>";
            //12
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.Mobile);
            //13
            templatedata += " : هاتف للمكتب";
            //13
            templatedata += "<br>";
            //14
            templatedata = templatedata + (employee.JoiningDate.ToString());
            //14
            templatedata += ": تاريخ التعيين";
            //15
            templatedata += "<br><br>";
            //15


            //16
            templatedata += "شكرا لكم،<br>الهيئة العامة النموذجية</div><br>";

            // The sign-off layout matches the IT template: the company name follows the closed
            // Arabic div.
            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            //16


            //English
            templatedata += "<br><br><br><br><hr><br><br><br><br>";
            //17
            templatedata += "Dear HR Team,\n<br><br>";
            // The English intro lists the tasks asked of HR: transferring the fingerprint and
            // printing a new card.
            templatedata += "New User was created as per the below information.Kindly do the required each according to his/her responsibilities (transfer the fingerprint and print a new card) according to the information below:<br><br>";

            templatedata += "Employee Name:  " + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString()) + " <br/>";
            templatedata += "Department :  " + HttpUtility.HtmlEncode(employee.DepartmentName.ToString()) + " <br/>";
            // CprNo is converted with ToString before encoding, so a null CprNo throws
            // NullReferenceException.
            templatedata += "Personal Number CPR: " + HttpUtility.HtmlEncode(employee.CprNo.ToString()) + "<br>";
            templatedata += "Mobile No : " + HttpUtility.HtmlEncode(employee.Mobile.ToString()) + "<br>";
            templatedata += "User Login Name : " + HttpUtility.HtmlEncode(employee.FirstName) + "<br>";
            templatedata += "Mobile : " + HttpUtility.HtmlEncode(employee.Mobile) + "<br>";
            templatedata += " <p style='padding: 0; margin: 0; '> Date of Joining :  " + employee.JoiningDate.ToString() + " <br/><br/>";
            templatedata += "Thank you,<br>";
            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            return templatedata;
        }
        /// <summary>
        /// Builds the administration notice asking for a desk for the new employee. It shows the
        /// name, the department, ManagerName under the directorate label, and the joining date.
        /// </summary>
        public static string AdminDepartmentTemplate(Employee employee)
        {
            string templatedata = string.Empty;


            //Arabic
            templatedata += "<div style='text-align:right'>";
            //25
            templatedata += "السادة موظفي قسم الشؤون الإدارية،  \n<br><br>";
            //25
            templatedata += "يرجى أخذ العلم بأنه قد تم انشاء حساب دخول لموظف جديد وذلك حسب المعلومات أدناه، وعليه يرجى التكرم منكم بعمل الإجراءات اللازمة لتوفير مكتب للموظف <br><br>";
            //26
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString());
            //26
            templatedata += ": اسم الموظف";
            //27
            templatedata += "<br>";
            //27
            //28
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.DepartmentName.ToString());
            //28
            templatedata += " : القسم";
            //29
            templatedata += "<br>";
            //29
            //30
            templatedata = templatedata + HttpUtility.HtmlEncode(employee.ManagerName);
            //30
            templatedata += " : الإدارة";
            //31
            templatedata += "<br>";
            //33
            templatedata = templatedata + (employee.JoiningDate.ToString());
            //33
            templatedata += ": تاريخ التعيين";
            //34
            templatedata += "<br><br>";
            //34


            //35
            templatedata += "شكرا لكم،<br>الهيئة العامة النموذجية</div><br>";

            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            //35

            //36
            templatedata += "<br><br><br><br><hr><br><br><br><br>";
            //36
            //ENGLISH
            templatedata += "Dear Administration Departments,\n<br><br>";
            templatedata += "New User was created as per the below information.Kindly do the necessary procedures to provide a desk to the employee.<br><br>";

            templatedata += "Employee Name:  " + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString()) + " <br/>";
            templatedata += "Department :  " + HttpUtility.HtmlEncode(employee.DepartmentName.ToString()) + " <br/>";


            // This Directorate line is filled from ManagerName, while the IT support template
            // fills its Directorate line from OUManager; a change to either source field affects
            // only its own template.
            templatedata += "Directorate : " + HttpUtility.HtmlEncode(employee.ManagerName) + " <br>";
            templatedata += " <p style='padding: 0; margin: 0; '> Date of Joining :  " + employee.JoiningDate.ToString() + " <br/><br/>";
            templatedata += "Thank you,<br>";
            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            return templatedata;
        }
        /// <summary>
        /// Builds the completion notice sent to the employee. It greets them by FirstName, names
        /// the request through Period.ToString(), and states that all concerned parties finished
        /// it.
        /// </summary>
        public static string UserTemplate(Employee employee)
        {
            string templatedata = string.Empty;


            //Arabic
            templatedata += "<div style='text-align:right'>";
            //37
            templatedata += HttpUtility.HtmlEncode(employee.FirstName) + " عزيزي \n<br><br>";
            //37
            //38
            templatedata += " بنجاح من قبل جميع الجهات المعنية" + HttpUtility.HtmlEncode(employee.Period.ToString()) + " تم إنجاز المعاملة للموظف <br><br>";

            //41
            templatedata += "شكرا لكم،<br>الهيئة العامة النموذجية</div><br>";

            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            //41

            //36
            templatedata += "<br><br><br><br><hr><br><br><br><br>";
            //36
            //ENGLISH
            templatedata += "Dear " + HttpUtility.HtmlEncode(employee.FirstName) + ",\n<br><br>";
            // No employee detail lines follow: the body is only the greeting, the completion
            // sentence and the sign-off.
            templatedata += "The request of " + HttpUtility.HtmlEncode(employee.Period.ToString()) + " was completed successfully by all the concerned parties:<br><br>";

            templatedata += "Thank you,<br>";
            templatedata += HttpUtility.HtmlEncode(employee.CompanyName);
            return templatedata;
        }
        /// <summary>
        /// Returns the raw contents of ~/Service/Policy.html with no substitutions. MapPath turns
        /// the app-relative path into a physical one, and a missing file makes the StreamReader
        /// constructor throw.
        /// </summary>
        public static string PolicyTemplate(Employee employee)
        {
            string templatedata = string.Empty;
            // The using block disposes the reader, which closes the file even if ReadToEnd throws.
            using (StreamReader str = new StreamReader(HostingEnvironment.MapPath("~/Service/Policy.html")))
            {
                templatedata = str.ReadToEnd();
            }
            return templatedata;
        }

        /// <summary>
        /// Loads ~/Service/Welcome.html and fills its placeholders with the employee's values
        /// before returning it.
        /// </summary>
        public static string WelcomeTemplate(Employee employee)
        {
            string templatedata = string.Empty;
            using (StreamReader str = new StreamReader(HostingEnvironment.MapPath("~/Service/Welcome.html")))
            {
                templatedata = str.ReadToEnd();
                // String.Replace substitutes every occurrence of [Username], not just the first.
                // The name is HTML-encoded, so any markup characters in it show as text.
                templatedata = templatedata.Replace("[Username]", HttpUtility.HtmlEncode(employee.FirstName.ToString()));
                // [Title] is filled with RoleName, and a null RoleName throws on ToString. A
                // template without either placeholder passes through unchanged.
                templatedata = templatedata.Replace("[Title]", HttpUtility.HtmlEncode(employee.RoleName.ToString()));
            }
            return templatedata;
        }
    }
}
