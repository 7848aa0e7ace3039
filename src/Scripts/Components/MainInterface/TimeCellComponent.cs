/*
 * Fills one segment of a queue cell's progress bar, either at once when its time has passed or
 * step by step through a TimeInfoMgr timer started in DoStart. Times arrive in milliseconds,
 * except throughTime, which is in seconds. runTime counts seconds, treating each updateCell call
 * as one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCellComponent : ComponentEx
{

	public Transform ui_TimeBg;

    private long timeId;
    private int runTime;
    private int runTotalTime;
    private long beginTime;
	private long cellTime;
	

	public void DoStart (Transform listViewPart, long startTime,long totalTime,int throughTime)
	{
		AutoSetGoProperty (this, listViewPart.gameObject);

        //当前累积时间
        runTotalTime = (int)(totalTime + startTime)/1000;

        //单次加载开始时间
        beginTime = startTime;
       //  当前要运行的圈的时间
		cellTime = totalTime;

        //累积运行时间
        //经过模块时间
        runTime += throughTime;
		// If the segment's end, beginTime / 1000 + totalTime / 1000 seconds, is at or before
		// throughTime, it is drawn full and no timer starts. Otherwise runTotalTime becomes the
		// seconds left until that end.
		if (beginTime/1000 <= throughTime - totalTime/1000) {
			ui_TimeBg.gameObject.GetComponent<Image> ().fillAmount = 1;
		} else {
           	//处理剩余运行时间

			runTotalTime -= throughTime;
			timeId = Singleton<TimeInfoMgr>.instance.AddTimer (1, updateCell, runTotalTime, "");
		}
	}

	private void updateCell ()
	{
        //当前运行系统时间
        runTime ++;
        //如果当前运行时间已经开始了
        if (runTime >= beginTime/1000)
        {
            if(ui_TimeBg==null)
            {
                return;
             }
			//第一次运行时，就吧不存在的进度条单元给显示
			ui_TimeBg.gameObject.SetActive(true);
            //超过本格结束时间则停止计时
            if (runTime*1000 > beginTime + cellTime)
            {
                Singleton<TimeInfoMgr>.instance.StopTimer(timeId);
            }
            else
            {
                // For example, beginTime 12000, cellTime 6000 and runTime 15 give (15 - 12) * 1000
                // / 6000 = 0.5.
                ui_TimeBg.gameObject.GetComponent<Image> ().fillAmount = ((float)(runTime - beginTime/1000)*1000) / (float)cellTime;
            }
		}
	}

	public void stopTimer ()
	{
		Singleton<TimeInfoMgr>.instance.StopTimer (timeId);
	}
}
