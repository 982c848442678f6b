using IDM_app.Models.Enums;
using Newtonsoft.Json;
using Project.Web.Configuration.Manager.Common;
using Project.Web.Domain.Entities;
using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;

namespace IDM_app.Models
{
    /// <summary>
    /// Shared enums and static helpers for the web models.
    /// </summary>
    public class CommonModel
    {
        #region Enums
        /// <summary>
        /// Members start at 1, so a default FLAG value of 0 matches no member.
        /// </summary>
        public enum FLAG
        {
            INSERT = 1,
            UPDATE = 2,
            DELETE = 3,
            SELECT = 4,
            APPROVAL = 5
        }

        public enum Status
        {
            PendingApproval = (int)ApprovalTypes.ApprovalPending,
            Successfull = 1,
            Confirmed = (int)ApprovalTypes.ApprovalConfirmed
        }

        public enum OnboardingStatus
        {
            Pending = (int)ApprovalTypes.ApprovalPending,
            Rejected = (int)ApprovalTypes.ApprovalRejected,
            Approved = (int)ApprovalTypes.ApprovalConfirmed
        }

        public enum ActionStatus
        {
            Termination = (int)ApprovalTypes.TerminationPending,
            TerminationRejected = (int)ApprovalTypes.TerminationRejected,
            TerminationConfirmed = (int)ApprovalTypes.TerminationConfirmed,
            DepartmentChange = (int)ApprovalTypes.DepartmentChangePending,
            DepartmentRejected = (int)ApprovalTypes.DepartmentChangeRejected,
            DepartmentConfirmed = (int)ApprovalTypes.DepartmentChangeConfirmed
        }

        public enum PageCode
        {
            EmployeeProfile = (int)EnumDocument.Profile,
            EmployeeList = (int)EnumDocument.Employee,
            EmployeeRequest = (int)EnumDocument.Requests
        }

        // employee type ids, as seeded in EmployeeType: the onsite employee is the Employee type
        public enum Entity
        {
            Employee = 1,
            /// <summary>
            /// This shares the value 1 with Employee, so converting 1 back to a name cannot tell
            /// the two apart.
            /// </summary>
            OnsiteEmployee = 1,
            Nonemployee = 2,
            Vendor = 3,
            Contractor = 4
        }
        #endregion

        #region Methods
        public static AppPrincipalModel AuthentctionModel()
        {
            // This needs the forms authentication cookie on the current request; without it
            // authCookie is null and the next line throws. The ticket's UserData carries the
            // principal as JSON.
            HttpCookie authCookie = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
            FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(authCookie.Value);
            return JsonConvert.DeserializeObject<AppPrincipalModel>(ticket.UserData);
        }

        public static DateTime DataBaseDateTime()
        {
            var query = MasterRepository.FetchDataBaseDateTime();
            // Reads the first row of the first table, so times come from the database clock rather
            // than the web server's.
            return Convert.ToDateTime(query.Tables[0].Rows[0]["DateTime"]);
        }

        public static void SendEmail(string to, string subject, string body, string signature)
        {
            // Web.config's smtp settings, applied here too: Mono's SmtpClient reads only the network ones
            SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            // The sender is the From address in the smtp section. The signature is appended
            // directly after the body, and both are sent as HTML.
            using (MailMessage mail = new MailMessage(settings.From, to, subject, body + signature))
            using (SmtpClient smtp = new SmtpClient())
            {
                smtp.DeliveryMethod = settings.DeliveryMethod;
                if (settings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                    smtp.PickupDirectoryLocation = HostingEnvironment.MapPath(settings.SpecifiedPickupDirectory.PickupDirectoryLocation);
                mail.IsBodyHtml = true;
                smtp.Send(mail);
            }
        }

        public static string SetSecurePassword()
        {
            // 12 bytes encode to exactly 16 Base64 characters with no "=" padding, because 12 is
            // divisible by 3. The result may contain "+" and "/".
            byte[] bytes = new byte[12];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }
        #endregion
    }
}
