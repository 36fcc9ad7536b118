/*
 * Models for server answers to personal group calls. The list answer carries each group with its
 * members as empSeq and deptSeq pairs. The create answer returns only the new group's id. The
 * update, delete, member add and member remove answers leave result typed as object, so nothing in
 * them is mapped to fields.
 */
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    /// <summary>A personal group as the server lists it.</summary>
    public class MyGroup
    {
        public string myGroupId { get; set; }
        public string myGroupName { get; set; }
        public List<Member> members { get; set; }
    }

    /// <summary>A group member: the person and the department it belongs to the group under.</summary>
    public class Member
    {
        public string empSeq { get; set; }
        /// <summary>
        /// A member is the pair of person and department, not the person alone.
        /// </summary>
        public string deptSeq { get; set; }
    }

    public class MyGroupListResponse : CommonResponse
    {
        public MyGroupListResult result { get; set; }
    }

    public class MyGroupListResult
    {
        public List<MyGroup> myGroupList { get; set; }
    }

    public class MyGroupInsertResponse : CommonResponse
    {
        public MyGroupInsertResult result { get; set; }
    }

    public class MyGroupInsertResult
    {
        public string myGroupId { get; set; }
    }

    public class MyGroupUpdateResponse : CommonResponse
    {
        public object result { get; set; }
    }

    public class MyGroupDeleteResponse : CommonResponse
    {
        public object result { get; set; }
    }

    public class MyGroupMemberInsertResponse : CommonResponse
    {
        public object result { get; set; }
    }

    public class MyGroupMemberDeleteResponse : CommonResponse
    {
        public object result { get; set; }
    }
}
