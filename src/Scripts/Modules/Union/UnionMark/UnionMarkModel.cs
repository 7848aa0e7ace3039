/*
 * Empty data class returned by UnionMarkCtr's lazily created Model.
 */
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class UnionMarkModel
{

}
