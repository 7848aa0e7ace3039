/*
 * Shows one visual effect per display slot of a unit: root, body and head. SetUnit creates the
 * slot list and subscribes to the buff update event, and ResetBuffEffectPos must run before the
 * first event so the three slots exist. On each event the buffs of all continuous buff states are
 * gathered, and for each slot the highest showLevel wins. An effect already showing the same buff
 * kind just gets its lifetime refreshed; any other change replaces it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色buff相关模块,挂在UnitRole下
/// </summary>
public class UnitBuff
{
	//全局的buff状态
	public Unit mUnit;
	
	List<BuffEffectContainer>  mBuffeffectList;
	
	public UnitBuff()
	{
		
	}
	public void SetUnit(Unit _unit)
	{
		mUnit = _unit;
		
		mBuffeffectList = new List<BuffEffectContainer>();
		mUnit.AddEventListen(EventMSG_Key.Unit_Buff_UpdateEffect,  EffectUpdateCallBack);
	}
	/// <summary>
	/// Clear only drops the references, so effects already spawned are not destroyed here.
	/// </summary>
	public void ResetBuffEffectPos()
	{
		mBuffeffectList  .Clear() ;
		
		BuffEffectContainer mbase = new BuffEffectContainer();
		mbase.mRootPos = mUnit.mRoot;
		mBuffeffectList.Add(mbase);
		BuffEffectContainer mbody = new BuffEffectContainer();
		mbody.mRootPos = mUnit.bodyObj;
		mBuffeffectList.Add(mbody);
		BuffEffectContainer mhead = new BuffEffectContainer();
		mhead.mRootPos = mUnit.headObj;
		mBuffeffectList.Add(mhead);
		
		
		
	}

	void EffectUpdateCallBack(object _par)
	{
		List<UStateContinue> mAllState = mUnit.mMachine.GetAllContinueState();

		List<UBuffContainer> mbufflist = new List<UBuffContainer>();
		for (int i = 0; i < mAllState.Count; i++)
		{
			UStateContinueBuffBase mStateBase = mAllState[i] as UStateContinueBuffBase;
			
			if (mStateBase != null)
			{
				mStateBase.AcquireBuff(mbufflist);
			}
		}
		
		EffectUpdate(mbufflist);
	}

	void EffectUpdate(List<UBuffContainer> _buffList)
	{
		// showPosType indexes these three entries, in the order ResetBuffEffectPos adds the slots;
		// a value outside 0 to 2 throws.
		UBuffContainer[] mCurrShowBuff = new UBuffContainer[3];
		
		for (int i = 0; i < _buffList.Count; i++)
		{
			UBuffContainer mb = _buffList[i];
			int pos = mb.mData.showPosType;
			
			var mCurrB = mCurrShowBuff[pos];
			
			if (mCurrB == null)
			{
				mCurrShowBuff[pos] = mb;
			}
			else
			{
				// Strictly greater, so on equal showLevel the buff met first keeps the slot.
				if (mb.mData.showLevel > mCurrB.mData.showLevel)
				{
					mCurrShowBuff[pos] = mb;
				}
			}
		}
		
		for (int i = 0; i < mCurrShowBuff.Length; i++)
		{
			var mb = mCurrShowBuff[i];
			
			BuffEffectContainer mc = mBuffeffectList[i];
			if (mb == null)
			{
				mc.mBuff = null;
				if (mc.mEffect != null)
				{
					GameObject.Destroy(mc.mEffect);
				}
				continue;
			}
			else
			{
				
				if (mc.mBuff != null)
				{
					if (mc.mBuff.mBuffEnum == mb.mBuffEnum)
					{
						if (mc.mEffect != null)
						{
							EffectMono mEft = mc.mEffect.GetComponent<EffectMono>();
							mEft.SetLive((float)mb.mAtkData.bufftime);
							
						}
						continue;
					}
					else
					{
						mc.mBuff = null;
						if (mc.mEffect != null)
						{
							GameObject.Destroy(mc.mEffect);
						}
					}
				}
				//-----create;
				if (mb.mData.effectID == 0)
				{
					continue;
				}
					

				GameObject mObj = mUnit.mEffect.ShootOneEffect(mb.mData.effectID);
				
				if (mObj != null)
				{
					mc.mBuff = mb;
					GraphTools.ResetTransformParent(mObj.transform,mc.mRootPos.transform);
					
					EffectMono mEft = mObj.GetComponent<EffectMono>();
					// The buff's duration becomes the effect's lifetime, so the effect removes
					// itself when that runs out unless another update refreshes it.
					mEft.SetLive((float)mb.mAtkData.bufftime);
					
					mc.mEffect = mObj;
				}
			}
			
		}
		
		
		
		
	}

	public void Destory()
	{
		
	}
}
