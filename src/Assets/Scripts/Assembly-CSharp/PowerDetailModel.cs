/*
 * Shared state for the player detail popup: fetched info and opening context.
 */
using Message;

public class PowerDetailModel
{
    public PowerDetailInfo info;
    public OpenType openType = OpenType.inWorld;

    public enum OpenType
    {
        inUnion,
        inWorld
    }
}
