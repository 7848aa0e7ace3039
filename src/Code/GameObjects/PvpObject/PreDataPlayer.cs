/*
 * Plain holder for one player's battle stats, which init overwrites in a single call; speed starts
 * at 1.
 */
using UnityEngine;

public class PreDataPlayer
{
    //生命
    public int hp;
    //防御
    public int def;
    //伤害
    public int damage;
    //攻速
    public int atkSpeed;

    public int speed = 1;

    public void init(int hp, int def, int speed, int damage, int atkSpeed)
    {
        this.hp = hp;
        this.def = def;
        this.speed = speed;
        this.damage = damage;
        this.atkSpeed = atkSpeed;
    }

}
