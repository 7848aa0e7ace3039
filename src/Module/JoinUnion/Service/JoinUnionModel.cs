/*
 * Holds the join screen's cached union list and the tab index to open.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;

public class JoinUnionModel {
    public List<UnionItemInfo> unionList;
    public int curToIdx;
}
