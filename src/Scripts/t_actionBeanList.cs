/*
 * Static list of action records with a linear lookup by t_id. A miss logs an error and returns
 * null. The list starts empty in this code.
 */
using System.Collections.Generic;
using Data.Beans;

public class t_actionBeanList {
	public static List<t_actionBean> actionlist = new List<t_actionBean>();

    /// <summary>
    /// Returns the first record whose t_id matches, so a later duplicate is never returned.
    /// </summary>
    public static t_actionBean GetDataByID(int id)
    {
        for (int i = 0; i < actionlist.Count; i++)
        {
            if (id == actionlist[i].t_id)
            {
                return actionlist[i];
            }
        }

        UnityEngine.Debug.LogError("Can not find BrushPointData by ID:" + id);


        return null;

    }
}

/// <summary>
/// Data row for one action. t_owner is a property backed by the private m_t_owner field, while t_id
/// is a plain public field.
/// </summary>
public class t_actionBean
{
    public int t_id;
    private int m_t_owner;
    public string t_name { get; set; }
    public int t_cross_during { get; set; }
    public int t_first_protected { get; set; }
    public string t_first_not_interrupt { get; set; }
    public int t_second_protected { get; set; }
    public string t_second_not_interrupt { get; set; }
    public string t_action_frame { get; set; }
    public string t_sound { get; set; }
    public string t_voice { get; set; }
    public string t_statesound { get; set; }

    public int t_owner
    {
        get { return m_t_owner; }
        set { m_t_owner = value; }
    }
}
