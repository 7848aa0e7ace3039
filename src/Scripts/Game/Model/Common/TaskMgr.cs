/*
 * Empty behaviour: Start and Update have no body, so it does nothing.
 */
using UnityEngine;
using Message;

public class TaskMgr : MonoBehaviour
{
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
