/*
 * Holds the current union member list and the order used to show it. The comparer puts null
 * entries last, then the leader, then the member whose userId equals their nextLeaderId. Remaining
 * members are ordered by ascending job enum value and then by descending prestige.
 */
using System.Collections.Generic;
using Message;

public class UnionMembersModel
{
    /// <summary>
    /// Null until the first list response arrives, and again after the view closes and replaces the
    /// model.
    /// </summary>
    public List<UnionMemberInfo> memberList;//联盟的成员列表

    /// <summary>
    /// Returns negative when obj1 should come first. Example: two members with the same job, one
    /// with prestige 500 and one with 300; the job checks fall through, 500 &gt; 300 returns -1, so
    /// the 500 member is placed first.
    /// </summary>
    public int sortMemberList(UnionMemberInfo obj1, UnionMemberInfo obj2)
    {
        if (obj1 == null && obj2 == null)
        {
            return 0;
        }
        else if (obj1 != null && obj2 == null)
        {
            return -1;
        }
        else if (obj1 == null && obj2 != null)
        {
            return 1;
        }
        else
        {
            // The leader check runs before the generic job compare, so the leader comes first
            // whatever its enum value.
            if (obj1.job == UnionJobType.leader && obj2.job != UnionJobType.leader)
            {
                return -1;
            }

            if (obj2.job == UnionJobType.leader && obj1.job != UnionJobType.leader)
            {
                return 1;
            }

            if (obj1.userId == obj1.nextLeaderId && obj2.userId != obj2.nextLeaderId)
            {
                return -1;
            }

            if (obj2.userId == obj2.nextLeaderId && obj1.userId != obj1.nextLeaderId)
            {
                return 1;
            }

            // Compares the enums by their underlying values, so a lower value sorts higher in the
            // list.
            if (obj1.job < obj2.job)
            {
                return -1;
            }
            else if (obj1.job > obj2.job)
            {
                return 1;
            }
            else
            {
                if (obj1.prestigeValue > obj2.prestigeValue)
                {
                    return -1;
                }
                else if (obj1.prestigeValue < obj2.prestigeValue)
                {
                    return 1;
                }
                else
                {
                    // Equal job and prestige give 0, so List.Sort may place such members in any
                    // order.
                    return 0;
                }
            }
        }
    }
}
