/*
 * Minimal entity naming one entitlement by a long Id.
 */
namespace Project.Web.Domain.Entities
{
    public class Entitlement : Entity
    { 
        public long Id { get; set; }
        public string Name { get; set; }    
       
    }
}
