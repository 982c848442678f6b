/*
 * Maps email template rows from EmailDetailsRepository into EmailDetails objects. Each object
 * holds an address plus English and Arabic subject, body, signature and description. FetchList is
 * the member here that reads from the repository; the other members return fixed values.
 */
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Manager.Email;
using Project.Web.Configuration.Manager.Employee;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

namespace IDM_app.Models
{
    public class EmailDetailsModel
    {
        public int IUDAction(EmailDetails emailDetails)
        {
            return 0;
        }

        public static EmailDetails FetchObject(EmailDetails emailDetails)
        {
            return null;
        }

        public static List<EmailDetails> FetchList(EmailDetails emailDetails)
        {
            DataSet dataSet = EmailDetailsRepository.FetchList(emailDetails);
            List<EmailDetails> employees = new List<EmailDetails>();

            // Every row of Tables[0] yields one EmailDetails, and no rows gives an empty list. The
            // ten text columns go through Convert.ToString, which does not throw on DBNull. Only
            // Id goes through Convert.ToInt32, which does.
            employees = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                         select new EmailDetails()
                         {
                             Id = Convert.ToInt32(dr["Id"]),
                             TemplateName = Convert.ToString(dr["TemplateName"]),
                             Email = Convert.ToString(dr["Email"]),
                             EN_Subject = Convert.ToString(dr["EN_Subject"]),
                             EN_body = Convert.ToString(dr["EN_body"]),
                             EN_Signature = Convert.ToString(dr["EN_Signature"]),
                             EN_Description = Convert.ToString(dr["EN_Description"]),
                             AR_Subject = Convert.ToString(dr["AR_Subject"]),
                             AR_body = Convert.ToString(dr["AR_body"]),
                             AR_Signature = Convert.ToString(dr["AR_Signature"]),
                             AR_Description = Convert.ToString(dr["AR_Description"])
                         }).ToList();

            return employees;
        }

        public static EmailDetails IUDObject(EmailDetails emailDetails)
        {

            return null;
        }
    }
}
