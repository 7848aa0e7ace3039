/*
 * Draws one connector line from a building cell to a prerequisite. The line image is stretched to
 * the distance between the two positions, centred between them, rotated to point from one to the
 * other, and carries a badge with the prerequisite's required level. The line and badge are
 * greyed, and the level text turned red or cyan, from the lock flag on creation and again through
 * refreshLineStatus. lBuildingId keeps the id of the building the line was drawn for, so cells can
 * find their lines later.
 */
using Data.Beans;
using Data.Enums;
using Message;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class lineItemComp : ComponentEx
{
    #region 占位符 勿删
    public Text ui_NeedLvText;
    public Transform ui_LevelBg;
	#endregion
    public int lBuildingId;
    public GameObject curLine;
    public void DoStart(GameObject go, int limitLv, Vector3 curLoacation, Vector3 limitLocation, float goHeight,bool islock,int buildingId,float gapNum)
    {
        this.AutoSetGoProperty(this, go);
        curLine = go;
        lBuildingId = buildingId;


        ui_NeedLvText.text = limitLv.ToString();


        //计算旋转角度
        float rotationX = limitLocation.x - curLoacation.x;
        // The vertical span leaves out goHeight so the stretched line does not cover the cells.
        // Example: a cell at (0,-500), a prerequisite at (0,-300) and goHeight 98 give rotationX
        // 0, rotationY 102 and a length of 102.
        float rotationY = limitLocation.y - curLoacation.y - goHeight;
        float rotationZ = (float)Math.Sqrt((double)(rotationX * rotationX + rotationY * rotationY));

        Vector3 goPosition = new Vector3((limitLocation.x + curLoacation.x) * 0.5f, (limitLocation.y + curLoacation.y+ gapNum) * 0.5f, 0);
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(go.GetComponent<RectTransform>().rect.width, rotationZ);
        go.GetComponent<RectTransform>().localPosition = goPosition;

        //计算rotation.z
        float rotationZzhi = 0;

        float newLimitY = (limitLocation.y - goHeight*0.5f);
        float newcurY = (curLoacation.y + goHeight * 0.5f);
        // A vertical line keeps rotation 0. Otherwise the angle from the x axis to the direction
        // running from the current cell's top to the prerequisite's bottom, minus 90, turns the
        // image's upright axis onto that direction.
        if (limitLocation.x-curLoacation.x != 0)
        {
            Vector3 pos1 = new Vector3(limitLocation.x,newLimitY, limitLocation.z);
            Vector3 pos2 = new Vector3(curLoacation.x, newcurY, curLoacation.z);
            float angle = ToolsEx.angle_360((Vector2)new Vector2(1,0), (Vector3)(pos1 - pos2).normalized);
            rotationZzhi = angle - 90.0f;
        }

        //计算箭头位置,隐藏连接点位置，
        Vector3 arrowPosition = ui_LevelBg.gameObject.GetComponent<RectTransform>().localPosition;
        float HengCha = -ui_LevelBg.gameObject.GetComponent<RectTransform>().sizeDelta.y*0.5f-4.75f;

        float rotationNameImageHeng = 0;
        if (rotationY != 0)
        {
            // jvli is the offset HengCha lengthened by the slope rotationX / rotationY; when
            // rotationY is 0 the plain offset is used.
            rotationNameImageHeng = HengCha * rotationX / rotationY;
        }

        float jvli = (float)Math.Sqrt((double)(rotationNameImageHeng * rotationNameImageHeng + HengCha * HengCha));

        // Puts the badge near the lower end of the line and counter-rotates it so it stays
        // upright.
        ui_LevelBg.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(arrowPosition.x, -rotationZ*0.5f + jvli, arrowPosition.z);
        ui_LevelBg.gameObject.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,-rotationZzhi));
        go.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0,0,rotationZzhi));


        go.GetComponent<Image>().ImageGreyToggle(islock);
        ui_LevelBg.gameObject.GetComponent<Image>().ImageGreyToggle(islock);

        if(islock)
        {
            // Red when locked and cyan otherwise; refreshLineStatus uses the same two colours.
            ui_NeedLvText.color = new Color32(255,7,7,255);
        }
        else
        {
            ui_NeedLvText.color = new Color32(50, 255, 254, 255);
        }

        go.SetActive(true);
    }

    public void refreshLineStatus(bool islock)
    {
        curLine.GetComponent<Image>().ImageGreyToggle(islock);
        ui_LevelBg.gameObject.GetComponent<Image>().ImageGreyToggle(islock);

        if (islock)
        {
            ui_NeedLvText.color = new Color32(255, 7, 7, 255);
        }
        else
        {
            ui_NeedLvText.color = new Color32(50, 255, 254, 255);
        }
    }
}
