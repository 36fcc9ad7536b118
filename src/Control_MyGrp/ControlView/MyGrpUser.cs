/*
 * Holds a group identifier string together with one employee record, with both values freely
 * settable.
 */
using System;
using CysaRex.DB.Org;

namespace CysaRex.Control_MyGrp.ControlView
{
    public class MyGrpUser
    {
        public String myGrpId { get; set; }
        public CysaRex.DB.Org.Emp emp { get; set; }
    }
}
