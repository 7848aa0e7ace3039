/// <summary>
/// Holds the target map tile, title text, march handle type and handle text for the dispatch
/// screen. setModel overwrites all four at once.
/// </summary>
public class PaibingModel
{
    public string titleText;
    public Message.MarchHandleType handleType = Message.MarchHandleType.mapExpedition;
    public MapTile tile;
    public string handleText;

    public void setModel(MapTile tile, string title = "", Message.MarchHandleType type = Message.MarchHandleType.mapExpedition, string handleText = "")
    {
        this.tile = tile;
        this.titleText = title;
        this.handleType = type;
        this.handleText = handleText;
    }
}
