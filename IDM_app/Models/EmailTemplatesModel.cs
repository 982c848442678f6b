/*
 * Builds the HTML body of bilingual emails that tell an employee's manager about a new approval
 * task. Each public method first writes a task name and message into four thread-static fields,
 * then calls the Arabic and English builders, which read those fields, so the fields must be set
 * before either builder runs. The Arabic block comes first and ends with spacing and a rule; the
 * English block is appended after it.
 */
using Project.Web.Domain.Entities;
using System.Web;


namespace IDM_app.Models
{
    public class EmailTemplatesModel
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, so emails composed at the same time on
        /// different threads do not see each other's task names or messages.
        /// </summary>
        [System.ThreadStatic]
        static string TaskName_AR = "";
        [System.ThreadStatic]
        static string TaskName_EN = "";

        [System.ThreadStatic]
        static string TaskMessage_EN = "";

        [System.ThreadStatic]
        static string TaskMessage_AR = "";

        string Mail_to = "";
        /// <summary>
        /// Employee values are HTML-encoded before insertion. TaskMessage_EN and TaskName_EN are
        /// inserted raw because they carry markup such as &lt;br/&gt;. FirstName, MiddleName,
        /// LastName and DepartmentName are dereferenced with ToString, so a null in any of them
        /// throws NullReferenceException.
        /// </summary>
        private static string EnglishEmailContentTemplate(Employee employee)
        {
            string templatedata = "<div style='text-align:left'>";
            templatedata += "  Dear " + HttpUtility.HtmlEncode(employee.ManagerName) + " ,<br/><br/>";

            templatedata += TaskMessage_EN;

            templatedata += " Task Name : <a href=" + 1.ToString() + ">" + TaskName_EN + " </a> <br/>";
            templatedata += " Employee Name:  " + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString()) + " <br/>";
            templatedata += " Department :  " + HttpUtility.HtmlEncode(employee.DepartmentName.ToString()) + " <br/>";
            templatedata += " <p style='padding: 0; margin: 0; '> Date of Joining :  " + employee.JoiningDate.ToString() + " <br/><br/>";
            templatedata += " Thank you,<br/>";
            templatedata += " Example Public Authority   ";
            return templatedata;
        }

        private static string ArabicEmailContentTemplate(Employee employee)
        {
            string templatedata = "<div style='text-align:right'>";


            // The Arabic builder puts each value before its Arabic label, inside a right-aligned
            // div, so the label reads first from the right.
            templatedata += HttpUtility.HtmlEncode(employee.ManagerName) + "   عزيزي , <br/><br/> ";


            templatedata += TaskMessage_AR;

            templatedata += "    اسم المهمة <a href=" + 0.ToString() + ">" + TaskName_AR + " </a>  <br/>";

            templatedata += "   " + HttpUtility.HtmlEncode(employee.FirstName.ToString() + " " + employee.MiddleName.ToString() + " " + employee.LastName.ToString()) + " : اسم الموظف <br/>";
            templatedata += "   " + HttpUtility.HtmlEncode(employee.DepartmentName.ToString()) + " : القسم <br/>";
            templatedata += "  <p style='padding: 0; margin: 0; '>" + employee.JoiningDate.ToString() + ": تاريخ التعيين </p><br/><br/>";
            templatedata += "  شكرا لكم،<br/>";
            templatedata += "  الهيئة العامة النموذجية </div> <br/>";

            // The breaks and horizontal rule end the Arabic block, so the English block appended
            // by the caller appears below a divider.
            templatedata += "  <br/><br/><br/><br/> ";

            templatedata += "  <hr/>";


            templatedata += "  <br/><br/><br/><br/> ";
            return templatedata;
        }
        public static string NewEmployeeCreationEmail(Employee employee)
        {

            // All four thread-static fields are overwritten here before the builders run, so text
            // left by an earlier call on the same thread never reaches this email.
            TaskName_EN = "New User Approval";
            TaskName_AR = " الموافقة على الطلب ";

            TaskMessage_EN = "  A new task has been created for a new employee. Please work upon the task by clicking on the task name:<br/><br/> ";
            TaskMessage_AR = " لقد تم انشاء طلب لاستحداث حساب دخول خاص بموظف جديد. الرجاء العمل على هذه المهمة من خلال الضغط على اسم المهمة<br/><br/>";

            string templatedata = ArabicEmailContentTemplate(employee);

            templatedata += EnglishEmailContentTemplate(employee);

            return templatedata;
        }
        public static string NewDirectorRegistration(Employee employee)
        {

            TaskName_EN = "New Director Approval";
            TaskName_AR = " الموافقة على طلب مدير إدارة جديد ";

            TaskMessage_EN = "  A new task has been created for a new Director. Please work upon the task by clicking on the task name:<br/><br/>";
            TaskMessage_AR = "   لقد تم انشاء طلب لاستحداث حساب دخول خاص بمدير إدارة جديد. الرجاء العمل على هذه المهمة من خلال الضغط على اسم المهمة<br/><br/>  ";



            string templatedata = ArabicEmailContentTemplate(employee);

            templatedata += EnglishEmailContentTemplate(employee);

            return templatedata;
        }

    }
}
