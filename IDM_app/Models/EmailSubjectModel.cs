/*
 * Wraps EmailSubjectRepository for email subjects. IUDAction and IUDObject pass the object through
 * and return the repository's result, while FetchObject maps the first row of the returned DataSet
 * to an EmailSubject.
 */
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Manager.Email;
using System.Data;
using System.Linq;
using System;

namespace IDM_app.Models
{
    public class EmailSubjectModel
    {

        public int IUDAction(EmailSubject emailSubject)
        {

            return EmailSubjectRepository.IUDAction(emailSubject);
        }

        public static EmailSubject FetchObject(EmailSubject emailSubject)
        {
            DataSet dataSet = EmailSubjectRepository.FetchObject(emailSubject);
            EmailSubject email = new EmailSubject();

            // With no rows, FirstOrDefault returns null; only the Id and Subject columns are read.
            email = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                     select new EmailSubject()
                     {
                         Id = Convert.ToInt32(dr["Id"]),
                         Subject = Convert.ToString(dr["Subject"])
                     }).FirstOrDefault();
            return email;
        }

        public static EmailSubject IUDObject(EmailSubject emailSubject)
        {

            return EmailSubjectRepository.IUDObject(emailSubject); ;
        }



    }
}
