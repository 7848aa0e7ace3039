/*
 * Plain holder for the sorted task list and the selected index into it.
 */
using System.Collections.Generic;
using Data.Beans;
using Message;

public class TaskViewModel 
{

	public int curTaskIdx;
	public List<TaskInfo> taskList;

	public TaskViewModel ()
	{

	}

}
