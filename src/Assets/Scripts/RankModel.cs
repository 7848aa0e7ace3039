/*
 * Holds the last ranking response, which RankView reads for its lists and the viewer's own
 * entries.
 */
using Message;
using UnityEngine;

public class RankModel
{
    public ResRank rankInfo;
}
