namespace CysaRex.Control.ItemControl
{
    /// <summary>
    /// What a label edit in the my-group tree is for: Name when it renames a group from the menu.
    /// </summary>
    public enum Group
    {
        None,
        Name
    }

    /// <summary>
    /// A group member paired with the org row that it matches.
    /// </summary>
    public class q<TMember, TOrg>
    {
        public TMember meminfo { get; }
        public TOrg orginfo { get; }

        public q(TMember member, TOrg org)
        {
            meminfo = member;
            orginfo = org;
        }
    }
}
