/*
 * Generic lookup entity pairing an int Id with a name.
 */
namespace Project.Web.Domain.Entities
{   
    public class Masters:Entity
    {        

        public int Id { get; set; }
        public string Name { get; set; }
      

    }

}
