/*
 * Parses announcement JSON into a Notices object. Both load overloads catch any exception, log it
 * and return a Notices with an empty list, so callers always get an object back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公告
/// </summary>
public class Notices
{
    public List<NoticeJsonData> Notice;

    public Notices()
    {
        Notice = new List<NoticeJsonData>();
    }

    public static Notices load(byte[] p)
    {
        try
        {
            Notices notices = new Notices();
            // The bytes are first turned into a string by the helper and then parsed with
            // JsonUtility.
            string json = ToolsExEVDATO.wwwBytesToString(p);

            NoticesListJsonData jsondatas = JsonUtility.FromJson<NoticesListJsonData>(json);
            notices.Notice = jsondatas.Notice;

            return notices;
        }
        catch (Exception e)
        {
            Logger.err(e.ToString());
            return new Notices();
        }
    }

    public static Notices load(String Json)
    {
        try
        {
            Notices notices = new Notices();
            // A null or empty string returns an empty list without parsing.
            if (!string.IsNullOrEmpty(Json))
            {
                NoticesListJsonData jsondatas = JsonUtility.FromJson<NoticesListJsonData>(Json);
                notices.Notice = jsondatas.Notice;
            }
            return notices;
        }
        catch (Exception e)
        {
            Logger.err(e.ToString());
            return new Notices();
        }
    }
}
