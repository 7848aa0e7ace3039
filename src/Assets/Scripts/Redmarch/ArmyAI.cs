/*
 * Animates a single soldier by stepping through a sprite list. Init binds it to a spawned object
 * and its owning control. ChangeArmyStatus turns a status into a loop count and restarts playback.
 * Update then advances one frame per call while that count allows.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyAI : ComponentEx
{
    public SpriteRenderer ui_army;
    Transform trans;

    List<Sprite> Sprites;
    public string forward;
    private long TimerEventID;
    int index;
    /// <summary>
    /// Loop budget for the current animation: -1 loops forever, a positive value counts the full
    /// passes still to play, and 0 freezes the sprite.
    /// </summary>
    int Plcount;
    ArmyStatus armystatus = ArmyStatus.normal;
    ArmyControl armycontrol;
    public int SoldierType;
    public void Init(GameObject obj, int armytype, ArmyControl armycontrol)
    {
        this.trans = obj.transform;
        this.SoldierType = armytype;
        this.armycontrol = armycontrol;
        AutoSetGoProperty(this, obj);
    }
    public void ChangeArmyStatus(ArmyStatus status)
    {

        // Re-sending the current status is ignored, so playback is not restarted.
        if (armystatus == status)
            return;
        armystatus = status;
        StopAnim();
        switch (status)
        {
            case ArmyStatus.normal:
                Plcount = 0;
                break;
            case ArmyStatus.attack:
                Plcount = -1;
                break;
            case ArmyStatus.dead:
                Plcount = 1;
                break;
            case ArmyStatus.move:
                Plcount = -1;
                break;
        }
        PlayAnim();
    }

    private bool isplay;
    void PlayAnim()
    {
    }
    void Update()
    {
        index++;
        // After the modulo, index is always in range, so the StopAnim branch below runs only when
        // ui_army is null.
        index %= Sprites.Count;
        if (Plcount != 0)
        {
            if (index < Sprites.Count && ui_army != null)
            {
                ui_army.sprite = Sprites[index];
            }
            else
            {
                StopAnim();
            }
        }

        // Each wrap back to frame 0 uses up one pass. For dead (Plcount 1), the frames play once,
        // the count drops to 0, and sprite updates stop.
        if (index == 0 && Plcount > 0)
        {
            Plcount--;
        }

    }

    public void StopAnim()
    {
        Singleton<TimeInfoMgr>.instance.StopTimer(TimerEventID);
    }
}
