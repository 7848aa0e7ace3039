/// <summary>
/// Derives from Controller&lt;MapBuildEvtMgr&gt; with a parameterless constructor and an
/// addById(int) method.
/// </summary>
public class MapBuildEvtMgr : Controller<MapBuildEvtMgr>
{
    public MapBuildEvtMgr() { }

    public void addById(int id)
    {
    }
}
