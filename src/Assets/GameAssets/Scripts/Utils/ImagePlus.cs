/*
 * An Image whose raycast hit test uses the PolygonCollider2D on the same object. The screen point
 * is converted to world space at this transform's depth, the collider points are shifted by the
 * transform's world position, and a winding-number test decides the hit. A nonzero winding count
 * means the point is inside.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ImagePlus
	: Image
{
    PolygonCollider2D collider;
    public Camera mainaCamera;
    void Awake()
    {
        // The collider is cached here and must exist, because IsRaycastLocationValid reads its
        // points without a null check.
        collider = GetComponent<PolygonCollider2D>();
    }

    public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        mainaCamera = eventCamera;
        bool result = ContainsPoint(collider.points, sp);
        Debug.LogError("test:" + result);
        return result;

    }


    private bool ContainsPoint(Vector2[] polyPoints, Vector2 p)
    {
        Vector2 position = ((RectTransform)(((RectTransform)(gameObject.GetComponent<RectTransform>())).parent).GetComponent<RectTransform>()).position;
        p = mainaCamera.ScreenToWorldPoint(new Vector3(p.x, p.y, Mathf.Abs(transform.position.z - mainaCamera.transform.position.z)));
        int num = 0, point_num = polyPoints.Length;
        int v_next = 0;

        Vector3 position2 = mainaCamera.transform.position;
        for (int i = 0; i < polyPoints.Length; i++)
        {
            polyPoints[i].x += transform.position.x;
            polyPoints[i].y += transform.position.y;
        }

        for (int i = 0; i < point_num; i++)
        {

            //得到终点的偏移量
            if (i == point_num - 1)
                v_next = 0;
            else
                v_next += 1;

            // An upward edge with P on its left adds one, and a downward edge with P on its right
            // subtracts one. The net count is nonzero only for points inside.
            if (polyPoints[i].y <= p.y)//起点的Y坐标小于等于P点
            {
                if (polyPoints[v_next].y > p.y && isLeft(polyPoints[i], polyPoints[v_next], p) > 0)//从下向上， P 在向量的左侧
                    num++;
            }
            else //起点的Y坐标大于P点
            {
                if (polyPoints[v_next].y <= p.y && isLeft(polyPoints[i], polyPoints[v_next], p) < 0)//从上向下， P 在向量的右侧
                    num--;
            }

        }

        if (num == 0)
            return false;

        return true;
    }

    public float isLeft(Vector2 P0, Vector2 P1, Vector2 P2)
    {
        // This 2D cross product is positive when P2 is left of the line P0→P1. For example, P0
        // (0,0), P1 (1,0) and P2 (0,1) give 1.
        return (P1.x - P0.x) * (P2.y - P0.y) - (P2.x - P0.x) * (P1.y - P0.y);
    }
}
