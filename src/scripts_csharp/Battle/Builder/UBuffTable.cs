/*
 * Holds buff data keyed by BuffEnum and a fixed 5×5 table that decides how a newly applied buff
 * interacts with one already present. The constructor creates the collections and then calls Init,
 * which fills every cell of the table through SetCB. GetConflictBuff turns each buff into a row or
 * column index through two dictionaries and reads that cell. GetStateSet returns the stored
 * BuffData for a buff, or logs an error and returns null when none is stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class UBuffTable
{
    public static UBuffTable instance = new UBuffTable();


    private Dictionary<BuffEnum, BuffData> mDicState;       
    /// <summary>
    /// Indexed [old buff index, new buff index]; valid indices are 0 to 4.
    /// </summary>
    private BuffControlWorkEnum[,] mBuffWorkMap;
    /// <summary>
    /// Maps an already active buff to its row index in mBuffWorkMap.
    /// </summary>
    private Dictionary<BuffEnum, int> mOldStateMap ;
    /// <summary>
    /// Maps an incoming buff to its column index in mBuffWorkMap.
    /// </summary>
    private Dictionary<BuffEnum, int> mNewStateMap;

    public UBuffTable()
    {
        mDicState = new Dictionary<BuffEnum, BuffData>();

        mBuffWorkMap = new BuffControlWorkEnum[5, 5];
        mOldStateMap = new Dictionary<BuffEnum, int>();
        mNewStateMap = new Dictionary<BuffEnum, int>();
        // Init must run after the array is allocated, because SetCB writes straight into it.
        Init();
    }


    // 获取状态设置信息
    public BuffData GetStateSet(BuffEnum _state)
    {
        BuffData brData;
        bool isSucess = mDicState.TryGetValue(_state, out brData);
        if (isSucess == true)
        {
            return brData;
        }
        else
        {
            Debug.LogError("没有" + _state.ToString() + "这个BUFF！");
        }

        return null;
    }

    // 初始化
    void Init()
    {
        // Rows are the old buff's index and columns the new one's; the diagonal is Reset, so the
        // same kind again resets. The table is not symmetric: old 0 with new 2 gives Block, but
        // old 2 with new 0 gives Cover.
        SetCB(0, 0, BuffControlWorkEnum.Reset);
        SetCB(0, 1, BuffControlWorkEnum.Add);
        SetCB(0, 2, BuffControlWorkEnum.Block);
        SetCB(0, 3, BuffControlWorkEnum.Add);
        SetCB(0, 4, BuffControlWorkEnum.Block);

        SetCB(1, 0, BuffControlWorkEnum.Add);
        SetCB(1, 1, BuffControlWorkEnum.Reset);
        SetCB(1, 2, BuffControlWorkEnum.Add);
        SetCB(1, 3, BuffControlWorkEnum.Add);
        SetCB(1, 4, BuffControlWorkEnum.Add);

        SetCB(2, 0, BuffControlWorkEnum.Cover);
        SetCB(2, 1, BuffControlWorkEnum.Add);
        SetCB(2, 2, BuffControlWorkEnum.Reset);
        SetCB(2, 3, BuffControlWorkEnum.Add);
        SetCB(2, 4, BuffControlWorkEnum.Cover);

        SetCB(3, 0, BuffControlWorkEnum.Add);
        SetCB(3, 1, BuffControlWorkEnum.Add);
        SetCB(3, 2, BuffControlWorkEnum.Cover);
        SetCB(3, 3, BuffControlWorkEnum.Reset);
        SetCB(3, 4, BuffControlWorkEnum.Cover);

        SetCB(4, 0, BuffControlWorkEnum.Block);
        SetCB(4, 1, BuffControlWorkEnum.Add);
        SetCB(4, 2, BuffControlWorkEnum.Block);
        SetCB(4, 3, BuffControlWorkEnum.Add);
        SetCB(4, 4, BuffControlWorkEnum.Reset);
    }

    public BuffControlWorkEnum GetConflictBuff(BuffEnum _newBuff, BuffEnum _oldBuff)
    {
        int old, now;
        bool isSucess = mOldStateMap.TryGetValue(_oldBuff, out old);
        if (isSucess == false)
        {
            // A buff with no index in either map yields None rather than a table lookup.
            return BuffControlWorkEnum.None;
        }
        isSucess = mNewStateMap.TryGetValue(_newBuff, out now);
        if (isSucess == false)
        {
            return BuffControlWorkEnum.None;
        }

        // An index outside 0–4 in either map would throw IndexOutOfRangeException here.
        return mBuffWorkMap[old, now];

    }

    void AddOne(BuffEnum _state)
    {
        // The enum value is cast to int and used as the data id; Dictionary.Add throws if the same
        // buff is added twice.
        BuffData oneAS = BuffDataList.GetBuffDataByID((int)_state);
        mDicState.Add(_state, oneAS);
    }
    void SetCB(int i, int j, BuffControlWorkEnum _work)
    {
        mBuffWorkMap[i, j] = _work;
    }
}
