/// <summary>
/// Scene that runs the base completion steps once, using onlyoneComplete as a latch.
/// </summary>
public class SceneCommon : SceneEx
{
    public SceneCommon()
    {
    }

    protected override void OnLoadCompleted()
    {
        if (this.onlyoneComplete)
        {
            this.onlyoneComplete = false;
            base.OnLoadCompleted();
        }
    }
}
