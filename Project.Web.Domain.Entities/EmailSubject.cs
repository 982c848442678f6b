/*
 * Maps an optional level and approval status to an e-mail subject line.
 */
namespace Project.Web.Domain.Entities
{   
    public class EmailSubject:Entity
    {
        public long Id { get; set; }
        public string Subject { get; set; }       
        public long? LevelId { get; set; }
        public long? ApprovalStatusId { get; set; }
    }

}
