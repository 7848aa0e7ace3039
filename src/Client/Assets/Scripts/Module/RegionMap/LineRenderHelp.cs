/*
 * Draws a march path through a LineRenderer. DoStart stores the renderer and width and, given
 * points, cuts off the travelled part before updatePositions writes every point at a fixed height;
 * the other two methods do nothing until DoStart has set mLine.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 大地图上的行军线 / 预行军线: 按归属上色 (与 MarchPathItem 的 pathColor 一致), 按路径点画线;
/// 有行军进度时从当前所在位置画到终点
/// </summary>
public class LineRenderHelp : MonoBehaviour
{
    private LineRenderer mLine;
    private float mHeight = 0.25f;

    public void DoStart(LineRenderer lineRenderer, float width, List<Vector3> points = null, float height = 0.25f, float progress = 0f)
    {
        mLine = lineRenderer;
        mLine.SetWidth(width, width);
        if (points != null)
        {
            if (progress > 0f && points.Count >= 2)
            {
                // Copies the list so trimming leaves the caller's points untouched.
                points = new List<Vector3>(points);
                float total = 0f;
                for (int i = 1; i < points.Count; i++)
                {
                    total += Vector3.Distance(points[i - 1], points[i]);
                }
                float remain = total * Mathf.Clamp01(progress);
                // Drops passed segments but keeps two points: x 0, 10, 20 at progress 0.75 gives
                // total 20 and remain 15, so segment 0 to 10 goes and remain becomes 5.
                while (points.Count > 2 && remain >= Vector3.Distance(points[0], points[1]))
                {
                    remain -= Vector3.Distance(points[0], points[1]);
                    points.RemoveAt(0);
                }
                float seg = Vector3.Distance(points[0], points[1]);
                if (seg > 0f)
                {
                    // Slides the start into the first remaining segment, to x 15 in that example;
                    // a zero-length segment leaves the point as is, avoiding a division by zero.
                    points[0] = Vector3.Lerp(points[0], points[1], remain / seg);
                }
            }
            updatePositions(points, height);
        }
    }

    public void setPathColorWithBelong(MarchPathBelongType belong)
    {
        if (mLine == null)
        {
            return;
        }
        Color color;
        switch (belong)
        {
            case MarchPathBelongType.own:
                color = ColorEx.greenNormal;
                break;
            case MarchPathBelongType.union:
                color = ColorEx.blueNormal;
                break;
            default:
                color = ColorEx.redNormal;
                break;
        }
        mLine.SetColors(color, color);
    }

    /// <summary>按地面坐标的路径点画线, 线离地 height</summary>
    public void updatePositions(List<Vector3> points, float height)
    {
        mHeight = height;
        if (mLine == null || points == null)
        {
            return;
        }
        mLine.SetVertexCount(points.Count);
        for (int i = 0; i < points.Count; i++)
        {
            // Keeps x and z and replaces y with the height, lifting the line off the ground.
            mLine.SetPosition(i, new Vector3(points[i].x, mHeight, points[i].z));
        }
    }
}
