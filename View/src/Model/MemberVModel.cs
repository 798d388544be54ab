/*
 * Holds one member's ID, name, identity, army and group names, plus a selection flag.
 */
namespace View.Model
{
   public class MemberVModel
    {
       public string ID { get; set; }
       public string Name { get; set; }

       public string IdentityName { get; set; }

      public string ArmyName { get; set; }

      public string GroupNames { get; set; }

      public bool IsSelect { get; set; }
    }
}
