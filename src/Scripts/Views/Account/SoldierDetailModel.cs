/*
 * Holds the soldier config id that the detail screen looks up.
 */
using Message;
using UnityEngine;

public class SoldierDetailModel
{
    public int soldierCid;

    public SoldierDetailModel()
    {

    }
}
