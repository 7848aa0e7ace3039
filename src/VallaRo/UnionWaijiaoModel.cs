/*
 * Holds the last relationship list received; null until the first reply.
 */
using System.Collections.Generic;

public class UnionWaijiaoModel
{
    public List<Message.RelationshipInfo> infoList;//列表

    public UnionWaijiaoModel()
    {
    }
}
