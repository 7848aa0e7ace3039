/*
 * Derives from Controller<DraftEvtMgr> and adds only a parameterless constructor.
 */
using UnityEngine;
using CrossThreadQueue;

public class DraftEvtMgr : Controller<DraftEvtMgr>
{
    public DraftEvtMgr() { }
}
