using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills up to Exp from providers. Each provider gives exp per used unit, up to totalLen units.
/// </summary>
public class ExpBottle
{
    /// <summary>
    /// Set Full exp for you need
    /// </summary>
    public ExpBottle(int totalExp)
    {
        Exp = totalExp;
        Providers = new List<ExpProvider>() ;
    }

    public bool Full {
        get { return NowExp >= Exp; }
    }
    public int Exp { get; private set; }
    public int NowExp { get; private set; }
    public List<ExpProvider> Providers { get; private set; }

    /// <summary>
    /// How To use
    /// When you need fill exp to bottle then create ExpProvider
    /// add the ExpProvider after filled as much as possible 
    /// else return false
    /// </summary>
    public bool AddProvider(ExpProvider provider)
    {
        if (Full) return false;
        Providers.Add(provider);
        // fill as much as posible
        int needMinLen = Mathf.CeilToInt(((float)(Exp - NowExp) / provider.exp));
        provider.useLen = Mathf.Min(needMinLen, provider.totalLen);
        NowExp += provider.useLen * provider.exp;
        return true;
    }

    public void RemoveProvider(ExpProvider provider)
    {
        if (!Providers.Contains(provider))
        {
            return;
        }

        Providers.Remove(provider);
        // Takes back only what this provider gave, then refills from the remaining providers in
        // list order.
        NowExp -= provider.exp * provider.useLen;
        provider.useLen = 0;

        if (!Full)
        {
            // Adds one unit at a time and stops at the first unit that reaches Exp, so later
            // providers may stay unused.
            foreach (var p in Providers)
            {
                while (p.useLen < p.totalLen)
                {
                    p.useLen += 1;
                    NowExp += p.exp;

                    if (Full)
                    {
                        return;
                    }
                }
            }
        }
    }
}

public class ExpProvider
{
    public ExpProvider(int providExp, int len, object data = null)
    {
        exp = providExp;
        totalLen = len;
        CustomData = data;
    }

    public int exp {get; internal set;}
    public int useLen { get; internal set; }

    public int totalLen { get; internal set; }

    public object CustomData { get; set; }
}
