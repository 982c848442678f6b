/*
 * Stores one e-mail template by name and address, with subject, body, signature and description in
 * two languages.
 */
namespace Project.Web.Domain.Entities
{   
    public class EmailDetails:Entity
    {
        public long Id { get; set; }
        public string TemplateName { get; set; }
        public string Email { get; set; }        
        public string EN_Subject { get; set; }
        public string EN_body { get; set; }
        public string EN_Signature { get; set; }
        public string EN_Description { get; set; }
       
        /// <summary>
        /// The AR_ fields mirror the EN_ fields one for one, so each language has the same four
        /// parts.
        /// </summary>
        public string AR_Subject { get; set; }
        public string AR_body { get; set; }
        public string AR_Signature { get; set; }
        public string AR_Description { get; set; }
               
    }

}
