/*
 * Describes one member selected for programming: a string ID, name, identity, model name and radio
 * number, plus an integer member type. Every value is passed through unchanged. Nothing here
 * parses RadioNo or limits which MemberType values are allowed.
 */
namespace PelsaVan.OrgData
{
    public class ProgrammingSelectMem
    {
        private string id;
        private string name;
        private string identity;
        private string modelName;
        private string radioNo;
        private int memberType;

        public string ID
        {
            get { return id; }
            set { this.id = value; }
        }
        public string Name 
        {
            get { return name; }
            set { this.name = value; }
        }
        public string Identity 
        {
            get { return identity; }
            set { this.identity = value; }
        }
        public string ModelName 
        {
            get { return modelName; }
            set { this.modelName = value; }
        }
        public string RadioNo 
        {
            get { return radioNo; }
            set { this.radioNo = value; }
        }
        public int MemberType
        {
            get { return memberType; }
            set { this.memberType = value; }
        }
    }
}
