/*
 * Rates the device as LOW, MIDDLE or HIGHT from its core count and memory, and rates it only once,
 * on the first read of CurrDeviceLevel. Each call to TryCollectMemory adds to a counter, and on
 * LOW devices the sixth call since the last collection unloads unused assets and runs the garbage
 * collector. As a component it removes itself in Awake unless open_profile is 1. Otherwise Start
 * builds GUIText objects under a new Debug root, Update shows the average frame rate every
 * fpsUpdateInterval, and FixedUpdate shows memory use every memUpdateInterval.
 */
using UnityEngine;
/// <summary>
/// 检测性能
/// </summary>
public class DeviceProfiler : MonoBehaviour 
{



    public enum DeviceLevel
    {
        INIT,
        LOW,
        MIDDLE,
        HIGHT,
    }


    /// <summary>
    /// INIT means the tier has not been computed yet.
    /// </summary>
    static DeviceLevel currDeviceLevel = DeviceLevel.INIT;


    //这里依据系统情况修改，系统类型越高显示的种类越多
    public static DeviceLevel CurrDeviceLevel {
        get {
            // Example: 2 cores and 1024 MB on Android gives MIDDLE, the same device on another
            // platform gives HIGHT, and one core or at most 800 MB gives LOW on any platform.
            if (currDeviceLevel == DeviceLevel.INIT)
            {
                currDeviceLevel = DeviceLevel.HIGHT;
                if (SystemInfo.processorCount == 1 || SystemInfo.systemMemorySize <= 800)
                {
                    currDeviceLevel = DeviceLevel.LOW;
                }
                else
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        if (SystemInfo.systemMemorySize <= 1500)
                        {
                            currDeviceLevel = DeviceLevel.MIDDLE;
                        }
                    }

                }
            }
            return currDeviceLevel;

        }
    }

    /// <summary>
    /// Returns false, so whether memory is collected depends only on the tier and the call counter.
    /// </summary>
    public static bool IsLowMemory()
    {
        return false;

    }


    static int clearCount = 0;
    /// <summary>
    /// 尝试回收内存
    /// </summary>
    public static void TryCollectMemory()
    {
        clearCount++;
        //如果内存不足或者低端设备已经有6次空闲时间，那么就回收内存
        if (IsLowMemory() || (CurrDeviceLevel == DeviceLevel.LOW && clearCount > 5))
        {
            clearCount = 0;
            Debug.Log("IsLowMemory,Collect!");
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    public bool showTotalHeap = false;
    public bool showDeviceInfo = false;
    public bool showFps = true;
    public float fpsUpdateInterval = 0.5F;
    public Color fpsCriticalLevel = new Color(0.976f, 0.356f, 0.356f);
    public Color fpsWarningLevel = new Color(0.925f, 0.878f, 0.345f);
    public Color fpsNormalLevel = new Color(0.321f, 0.321f, 0.956f);

    public bool showMemory = true;
    public float memUpdateInterval = 0.5F;
    public Color memTextColor = new Color(0.917f, 0.933f, 0.396f);


    public Color deviceInfoTextColor = Color.black;


    private float fpsAccum = 0;
    private int fpsFrames = 0;
    private float fpsTimeleft = 0;
    private GameObject fpsGameObject;

    private float memTimeleft = 0;
    private GameObject memGameObject;

    private GameObject infoGameObject;

    private GameObject sceneInfoObj;



    /// <summary>
    /// Destroy(this) removes only this component and leaves the GameObject in place.
    /// </summary>
    protected void Awake()
    {
        if (AppConfigList.Current.open_profile != 1)
        {
            GameObject.Destroy(this);
        }
    }


    protected void Start()
    {
        // If there is no Camera or no enabled GUILayer, all readouts are switched off, so Update
        // and FixedUpdate then do nothing.
        if (GetComponent<Camera>() == null)
        {
            Debug.LogWarning("Stats needs a camera!");
            showFps = showMemory = showDeviceInfo = false;
            return;
        }

        GUILayer mylayer = GetComponent<Camera>().GetComponent<GUILayer>();

        if (mylayer == null || !mylayer.enabled)
        {
            Debug.LogWarning("Stats needs an enabled GUILayer on camera!");
            showFps = showMemory = showDeviceInfo = false;
            return;
        }

        useGUILayout = false;
        //初始化时间
        fpsTimeleft = fpsUpdateInterval;
        memTimeleft = memUpdateInterval;

        Transform debuguitext = new GameObject("Debug").transform;

        // This object is created whatever the show flags are, and no text is given to it here.
        sceneInfoObj = new GameObject("FPS", typeof(GUIText));
        // GUIText positions are viewport coordinates: x 0.5 is the horizontal centre, and a larger
        // y is higher on screen.
        sceneInfoObj.transform.position = new Vector3((float)0.5, (float)0.7);
        sceneInfoObj.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
        sceneInfoObj.GetComponent<GUIText>().material.color = fpsCriticalLevel;
        sceneInfoObj.transform.parent = debuguitext;

        if (showFps)
        {
            fpsGameObject = new GameObject("FPS", typeof(GUIText));
            fpsGameObject.transform.position = new Vector3((float)0.5, (float)0.8);
            fpsGameObject.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
            fpsGameObject.GetComponent<GUIText>().material.color = fpsNormalLevel;
            fpsGameObject.transform.parent = debuguitext;
        }

        if (showMemory)
        {
            memGameObject = new GameObject("Memory", typeof(GUIText));
            memGameObject.transform.position = new Vector3((float)0.5, (float)0.75);
            memGameObject.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
            memGameObject.GetComponent<GUIText>().material.color = memTextColor;
            memGameObject.transform.parent = debuguitext;
        }

        if (showDeviceInfo)
        {
            infoGameObject = new GameObject("DeviceInfo", typeof(GUIText));
            infoGameObject.transform.position = new Vector3((float)0.5, 0.02f);
            infoGameObject.GetComponent<GUIText>().material.color = deviceInfoTextColor;
            infoGameObject.GetComponent<GUIText>().anchor = TextAnchor.LowerLeft;
            infoGameObject.transform.parent = debuguitext;
            // Device info is written once here and is never refreshed.
            infoGameObject.GetComponent<GUIText>().text =
                "CPU: " + SystemInfo.processorType + "\n" +
                "GPU: " + SystemInfo.graphicsDeviceName + "\n" +
                "Total VRAM: " + SystemInfo.graphicsMemorySize + "MB\n" +
                "Total RAM: " + SystemInfo.systemMemorySize + "MB\n" +
                "Screen DPI: " + Screen.dpi + "\n" +
                "Screen size: " + Screen.width + "x" + Screen.height;
            infoGameObject.isStatic = true;
        }
    }

    //更新逻辑
    protected void Update()
    {
        if (showFps)
        {
            float deltaTime = Time.deltaTime;
            float scale = Time.timeScale;

            fpsTimeleft -= deltaTime;
            // scale / deltaTime is that frame's rate weighted by timeScale, and the shown value is
            // the average over the interval. Example: 15 frames of 0.0333 s at timeScale 1 average
            // to about 30.
            fpsAccum += scale / deltaTime;
            fpsFrames++;

            if (fpsTimeleft <= 0.0f)
            {
                float fpsInterval = fpsAccum / fpsFrames;
                fpsGameObject.GetComponent<GUIText>().text = fpsInterval.ToString("FPS: 0.00");

                // Below 10 FPS uses the critical colour, 10 up to 30 the warning colour, and 30 or
                // more the normal colour.
                if (fpsInterval < 10)
                    fpsGameObject.GetComponent<GUIText>().material.color = fpsCriticalLevel;
                else if (fpsInterval < 30)
                    fpsGameObject.GetComponent<GUIText>().material.color = fpsWarningLevel;
                else
                    fpsGameObject.GetComponent<GUIText>().material.color = fpsNormalLevel;

                fpsTimeleft = fpsUpdateInterval;
                fpsAccum = 0;
                fpsFrames = 0;
            }
        }
    }

    //更新fixdt 逻辑
    protected void FixedUpdate()
    {
        if (showMemory)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this interval is
            // counted in fixed steps.
            float deltaTime = Time.deltaTime;
            memTimeleft -= deltaTime;


            if (memTimeleft <= 0.0f)
            {
                float monoMemory;
                // Awake removes the component unless open_profile is 1, so when this runs the
                // Profiler branch is normally taken.
                if (AppConfigList.Current.open_profile == 1)
                {
                    monoMemory = Profiler.GetMonoUsedSize();
                }
                else
                {
                    monoMemory = System.GC.GetTotalMemory(false);
                }

                // Dividing the byte count by 1024 twice gives megabytes.
                memGameObject.GetComponent<GUIText>().text = (monoMemory / 1024 / 1024).ToString("MEM (mono): 0.00 MB");

                if (AppConfigList.Current.open_profile == 1 && showTotalHeap)
                {
                    float heapMemory = Profiler.usedHeapSize;
                    memGameObject.GetComponent<GUIText>().text += "\n" + (heapMemory / 1024 / 1024).ToString("MEM (heap): 0.00 MB");
                }

                memTimeleft = memUpdateInterval;
            }
        }
    }
}
