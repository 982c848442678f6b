/*
 * Holds dashboard figures per name and department: the total employee count, the count under
 * TotalExpireEmployees, and a day count.
 */
namespace Project.Web.Domain.Entities
{   
    public class Dashboard:Entity
    {   
        public string Name { get; set; }
        public int TotalExpireEmployees { get; set; }
        public int TotalEmployees { get; set; }
        public int DepartmentId { get; set; }
        public int DayCount { get; set; }
    }

}
