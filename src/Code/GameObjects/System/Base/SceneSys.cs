/*
 * Sets up the scene side of a battle. Initialization creates a scene root under the given root,
 * walks named children down to the camera root, its moving child and the Camera, and records a
 * flat view direction and the road layer. The other methods rely on that state: follow calls move
 * the camera root, screen picking raycasts onto the road layer, and ScreenAngleToWorld offsets a
 * point along the view direction.
 */
using UnityEngine;
 
/// <summary>
/// 主要完成 实时产生的园...
/// </summary>
public class SceneSys : BaseSys
{
    //场景根.....
    private const string Scene_Root = "BSSceneSystem";
    public GameObject mRoot;
    public GameObject mSceneRoot;
    public Transform ItemList;
    protected Transform Share_Bake;
    protected GameObject mHandleParent;
    protected GameObject mCamera_Root;
    protected GameObject mCamera_Parent;
    public Camera mMainCamera;

    public int mRoadLayer = 0;
    private Vector3 mViewDir = Vector3.zero;
    protected SceneEx Current;
    public bool perfAdapter = false;// 性能适配 已经不用了
    public void Initialization(GameObject _root, SceneEx cur)
    {
        Current = cur;
        mRoot = _root;
        mSceneRoot = new GameObject(Scene_Root);
        GraphTools.ResetTransformParent(mSceneRoot.transform, mRoot.transform);
        mHandleParent = mRoot.FindGameObject(StrFixed.Fixed_Astar_lightmap_Camera);
        mCamera_Root = mHandleParent.FindGameObject(StrFixed.Fixed_CameraRootPos);
        mCamera_Parent = mCamera_Root.FindGameObject(StrFixed.Fixed_CameraMovePos);
        if (mCamera_Parent == null)
        {
            Debug.LogError("scene is no mCamera_Parent ");
            // Returning here leaves mViewDir zero, mMainCamera null and mRoadLayer 0, so the later
            // methods cannot use them.
            return;
        }
        if (SystemInfo.systemMemorySize < 1000)
        {
            perfAdapter = true;
        }
        // Example: with the move point at (0,10,-10) and the root at (0,0,0), the difference
        // (0,10,-10) is flattened to (0,0,-10), then normalized and negated to (0,0,1).
        mViewDir = mCamera_Parent.transform.position - mCamera_Root.transform.position;
        mViewDir.y = 0;
        mViewDir = -mViewDir.normalized;
        mMainCamera = mCamera_Parent.FindScriptInChild<Camera>();

        mRoadLayer = LayerMask.NameToLayer(StrFixed.Layer_Road_collider);
    }

    public void CameraFllowPos(Transform _pos)
    {

        // The component sits on the camera root, so the next line snaps the root onto the target;
        // each call adds one more component.
        CameraFllow cf = mCamera_Root.AddComponent<CameraFllow>();
        cf.mFllowObj = _pos;
        cf.transform.position = _pos.position;
    }

    public void SetCameraFllowMoveAt(Vector3 _pos)
    {
        mCamera_Root.transform.position = _pos;
    }

    public Vector3 ScreenPointToWorldPointRay(Vector3 screenPoint)
    {
        Ray ray = mMainCamera.ScreenPointToRay(screenPoint);
        // Returns the first road-layer hit within 100 units, in the order RaycastAll gives them;
        // with no such hit it returns Vector3.zero.
        RaycastHit[] hits = Physics.RaycastAll(ray, 100);
        if (hits.Length > 0)
        {
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].transform.gameObject.layer == mRoadLayer)
                {
                    return hits[i].point;
                }
            }

        }
        return Vector3.zero;
    }

    public Vector3 ScreenAngleToWorld(Vector3 _pos, float _angle)
    {
        // Example: _pos (5,0,5) with view (0,0,1) gives (5,0,7), which is then turned about _pos
        // by -_angle.
        Vector3 v_new = _pos + mViewDir * 2;
        Vector3 v = GraphTools.rotatePointY(v_new, _pos, -_angle);
        return v;
    }

    public virtual void SetPause(bool _pause)
    {
        CameraFllow cf = mCamera_Root.GetComponent<CameraFllow>();
        if (cf != null)
        {
            cf.SetPause(_pause);
        }
    }
	public override void Update ()
	{
		base.Update();
	}

    public override void Destory()
    {
        base.Destory();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

}
