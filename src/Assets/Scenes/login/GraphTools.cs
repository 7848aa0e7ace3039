/*
 * Static Unity helpers for geometry, placement and small utilities. Plane and screen picking turn
 * a camera ray into a point on a plane. The direction helpers build candidate positions by
 * rotating a point around a centre in the XZ plane through rotatePointY, and the angle helpers
 * return signed degrees around an axis. Others reset transform poses, assign one shared
 * frictionless physics material, find ground with a downward raycast against a named layer, and
 * format seconds as a clock string. Only mPhysicMat is shared state, created on first use.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraphTools {
    private static PhysicMaterial mPhysicMat; // 用于设置collider零摩擦力和零弹性系数
    /// <summary>
    /// 平面与射线的交点
    /// </summary>
    public static Vector3 PlaneRayIntersection(Plane plane, Ray ray) {
        // Plane.Raycast fills dist even when it returns false, and its result is ignored here. For
        // a ray parallel to the plane dist is 0, so the ray origin comes back. For a plane behind
        // the ray dist is negative, giving a point behind the origin.
        float dist = 0;
        plane.Raycast(ray, out dist);
        return ray.GetPoint(dist);
    }

    public static void PlaySound(int str, params object[] p1) {
    }

    /// <summary>
    /// 屏幕坐标转为平面的世界坐标
    /// </summary>
    public static Vector3 ScreenPointToWorldPointOnPlane(Vector3 screenPoint, Plane plane, Camera camera) {
        // Needs a non-null camera. The result carries the parallel and plane-behind cases of
        // PlaneRayIntersection.
        Ray ray = camera.ScreenPointToRay(screenPoint);
        return PlaneRayIntersection(plane, ray);
    }

    // 两个向量之间绕着一个轴的朝向
    public static float AngleAroundAxis(Vector3 dirA, Vector3 dirB, Vector3 axis) {
        // 将两个向量都转为与这个轴垂直的方向上
        dirA -= Vector3.Project(dirA, axis);
        dirB -= Vector3.Project(dirB, axis);

        // 得出正反两个方向的夹角
        float angle = Vector3.Angle(dirA, dirB);
        // Vector3.Angle is unsigned, 0 to 180; the sign comes from which side of the axis the
        // cross product points. Example: dirA (0,0,1), dirB (1,0,0) and axis (0,1,0) give a cross
        // of (0,1,0) and a positive dot, so +90; swapping dirA and dirB gives -90. Parallel
        // vectors give a zero dot and keep the positive sign.
        return angle * (Vector3.Dot(axis, Vector3.Cross(dirA, dirB)) < 0 ? -1 : 1);
    }

    /// <summary>
    /// 设置物体零摩擦力（用于wall的物理处理）
    /// </summary>
    public static void SetPhysicMaterialZero(Collider _collider) {
        if (_collider == null)
            return;
        // Created lazily once and then shared by every collider passed in, so edits to mPhysicMat
        // affect all of them. Minimum combine makes the zero friction and bounce win against
        // whatever material the other collider has.
        if (null == mPhysicMat) {
            mPhysicMat = new PhysicMaterial();
            mPhysicMat.name = "PhysicZero";
            mPhysicMat.frictionCombine = PhysicMaterialCombine.Minimum;
            mPhysicMat.bounceCombine = PhysicMaterialCombine.Minimum;
            mPhysicMat.bounciness = 0.0f;
            mPhysicMat.dynamicFriction = 0.0f;
            mPhysicMat.staticFriction = 0.0f;
        }
        _collider.material = mPhysicMat;
    }

    /// <summary>
    /// Rotates target about the Y axis around the player's localPosition. The target itself is
    /// never included in the result.
    /// </summary>
    public static List<Vector3> ComputePosDirect_angle(Transform _Player, Vector3 target, int count = 2, float angle = 10) {
        List<Vector3> ret = new List<Vector3>();
        Vector3 staticPos = target;
        switch (count) {
            case 2://2方向
                Vector3 first = rotatePointY(staticPos, _Player.transform.localPosition, angle);
                Vector3 second = rotatePointY(staticPos, _Player.transform.localPosition, -1f * angle);
                ret.Add(first);
                ret.Add(second);
                break;
            // Five-way adds four points in the order +angle, +2*angle, -angle, -2*angle; with
            // angle 10 that is 10, 20, -10 and -20 degrees.
            case 5://5方向
                Vector3 fivefirst = rotatePointY(staticPos, _Player.transform.localPosition, angle);
                Vector3 fivefirstsec = rotatePointY(staticPos, _Player.transform.localPosition, 2 * angle);
                Vector3 fivesecond = rotatePointY(staticPos, _Player.transform.localPosition, -1 * angle);
                Vector3 fivesecondfir = rotatePointY(staticPos, _Player.transform.localPosition, -2 * angle);
                ret.Add(fivefirst);
                ret.Add(fivefirstsec);
                ret.Add(fivesecond);
                ret.Add(fivesecondfir);
                break;
            case 3://3方向
            case 4://4方向
            // Counts 3, 4 and any other value log an error and return null, whereas
            // ComputePosDirectandRange returns an empty list.
            default:
                Debug.LogError(" GrapTools undeal count:" + count);
                return null;
        }
        return ret;
    }
    /// <summary>
    /// 获取目标位置的方向与范围
    /// </summary>
    /// <param name="_Player">召唤师owner_</param>
    /// <returns></returns>
    public static List<Vector3> ComputePosDirectandRange(Transform _Player, int count, float angle = 45) {
        List<Vector3> ret = new List<Vector3>();
        switch (count) {
            case 1://单攻击
                // The base point lies two units ahead along the player's forward vector, offset
                // from localPosition.
                Vector3 target1 = _Player.transform.localPosition + _Player.transform.forward * 2;
                ret.Add(target1);
                break;
            case 2://双向攻击 
                Vector3 target2 = _Player.transform.localPosition + _Player.transform.forward * 2;
                Vector3 first = rotatePointY(target2, _Player.transform.localPosition, angle);
                Vector3 second = rotatePointY(target2, _Player.transform.localPosition, -1f * angle);
                ret.Add(first);
                ret.Add(second);
                break;
            // Three-way returns the base point plus copies rotated by +45 and -45, and ignores the
            // angle parameter.
            case 3://3向攻击//等同与组合技能的0是默认，1是连招
                Vector3 target = _Player.transform.localPosition + _Player.transform.forward * 2;
                Vector3 first3 = rotatePointY(target, _Player.transform.localPosition, 45); //朝向的顺时针
                Vector3 second3 = rotatePointY(target, _Player.transform.localPosition, -45);//朝向的逆时针
                ret.Add(target);
                ret.Add(first3);
                ret.Add(second3);
                break;
            // An unhandled count logs an error and falls through to return an empty list.
            default:
                Debug.LogError("unknowe summor count type must deal." + count);
                break;
        }
        return ret;
    }
    /// <summary>
    /// 获取目标位置的方向与范围测试生成方法
    /// </summary>
    /// <param name="_Player"></param>
    /// <param name="target"></param>
    public static void ComputePosDirectandRange_Test(GameObject _Player, Transform target) {
        // Debug aid that spawns three cubes under the player's parent: one at target's
        // localPosition and two rotated by 10 and -10 degrees around the player.
        GameObject forward = GameObject.CreatePrimitive(PrimitiveType.Cube);
        forward.transform.name = "forwardGo";
        forward.transform.parent = _Player.transform.parent;
        Vector3 targetPos = target.localPosition;
        forward.transform.localPosition = targetPos;
        Vector3 newTarget_1 = rotatePointY(targetPos, _Player.transform.localPosition, 10);
        GameObject forward1 = GameObject.CreatePrimitive(PrimitiveType.Cube);
        forward1.transform.name = "forwardGo_45";
        forward1.transform.parent = _Player.transform.parent;
        forward1.transform.localPosition = newTarget_1;
        Vector3 newTarget_2 = rotatePointY(targetPos, _Player.transform.localPosition, -10);
        GameObject forward2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
        forward2.transform.name = "forwardGo_452";
        forward2.transform.parent = _Player.transform.parent;
        forward2.transform.localPosition = newTarget_2;
    }
    /// <summary>
    /// 获取有符号的角度
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <param name="n"></param>
    /// <returns>a减去b</returns>
    public static float SignedAngleBetween(Vector3 a, Vector3 b, Vector3 n) {
        float angle = Vector3.Angle(a, b);
        // Uses the same sign rule as AngleAroundAxis but does not project onto the plane of n.
        // Mathf.Sign returns 1 for zero, so parallel inputs give a positive angle.
        float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a, b)));
        float signed_angle = angle * sign; //一正数为顺时针
        return signed_angle;
    }
    /// <summary>
    /// 根据号角度来获取获取某个方向指定位置的坐标
    /// </summary>
    /// <param name="point">目标物体的坐标</param>
    /// <param name="center">以自己为中心来获取</param>
    /// <param name="angle">角度</param>
    /// <returns></returns>
    public static Vector3 rotatePointY(Vector3 point, Vector3 center, float angle) {
        // A 2D rotation of point about center in the XZ plane, keeping y. Example: point (1,0,0),
        // center at the origin and angle 90 give about (0,0,1); angle -90 gives about (0,0,-1).
        angle = angle * (Mathf.PI / 180); // Convert to radians
        float rotatedX = Mathf.Cos(angle) * (point.x - center.x) - Mathf.Sin(angle) * (point.z - center.z) + center.x;
        float rotatedZ = Mathf.Sin(angle) * (point.x - center.x) + Mathf.Cos(angle) * (point.z - center.z) + center.z;
        return new Vector3(rotatedX, point.y, rotatedZ);
    }
    /// <summary>
    /// 重设Vass到指定的父节点下//可以为null
    /// </summary>
    /// <param name="_now"></param>
    /// <param name="_parent"></param>
    public static void ResetTransformParent(Transform _now, Transform _parent) {
        // With a null _parent the current parent is kept, but the local pose is still reset to
        // identity.
        if (_parent != null)
            _now.parent = _parent.transform;
        _now.localPosition = Vector3.zero;
        _now.localRotation = Quaternion.identity;
        _now.localScale = Vector3.one;
    }

    public static void ResetTransform(Transform _now) {
        // Root objects are left untouched; only a transform that has a parent gets reset.
        if (_now.parent != null) {
            _now.localPosition = Vector3.zero;
            _now.localRotation = Quaternion.identity;
            _now.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }
    /// <summary>
    /// 射线检测，是否碰到可行走区域，如果是，返回RaycastHit
    /// </summary>
    /// <param name="_pos"></param>
    /// <returns></returns>
    //通过判断是否在可行走区域找到的具体的位置
    public static bool GetRoadColliderPos(Vector3 _pos, out RaycastHit _rayhit) {

        // Starting 100 above _pos and casting 1000 down finds Road_collider surfaces from 100
        // above to 900 below the original point. The mask ignores every other layer.
        _pos.y += 100;
        RaycastHit hit;
        if (Physics.Raycast(_pos, Vector3.down, out hit, 1000, 1 << LayerMask.NameToLayer("Road_collider"))) {
            _rayhit = hit;
            return true;
        }
        // On a miss the out value is a default RaycastHit and the method returns false.
        _rayhit = new RaycastHit();
        return false;
    }
    /// <summary>
    /// 时分秒转换
    /// </summary>
    /// <param name="_second"></param>
    /// <returns></returns>
    public static string GetTimeShow(int _second) {
        // Minutes are not capped at 60: 125 gives 02:05 and 3700 gives 61:40.
        int minu =(int)(_second / 60f);
        int sec = _second % 60;
        string ret = "";
        if (minu < 10) {
            ret = "0" + minu;
        } else {
            ret = string.Empty + minu;
        }
        ret += ":";
        if (sec < 10) {
            ret += "0" + sec;
        } else {
            ret += string.Empty + sec;
        }
        return ret;
    }


}
