/*
 * Declares an empty public class that holds no members or behavior.
 */
namespace Project.Web.Configuration.Manager
{
   public class Class1
    {
    }
}
