/*
 * Lists the ways a navigation flow can be entered, stored as short values from 1 to 10; there is
 * no member for zero.
 */
namespace View.Navigator
{
    public enum EntryType : short
    {
        CreateOrgByNew = 1,
        CreateOrgByCopy = 2,
        CreateSingleRadioGroupByNew = 3,
        CreateSingleRadioGroupByCopy = 4,
        CreateSingleRadioGroupByReadFromRadio = 5,
        Continue = 6,
        ViewAndEdit = 7,
        ProgramOrgMember = 8,
        ProgramSingleRadioGroup = 9,
        ForProfileManage = 10
    }

}
