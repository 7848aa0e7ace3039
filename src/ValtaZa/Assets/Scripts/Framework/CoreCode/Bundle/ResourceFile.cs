/*
 * State of one pooled file: its bytes (null after a failed load), its reference count, load and
 * error flags, and timing ticks.
 */
using UnityEngine;

public class ResourceFile 
{
    public readonly int id;     
	public string		fileName;
    public bool     syncload;
    public byte[]		data;
	public int			refrenceCount;

	//for async load
	public WWW			downloader;
	public bool 		asyncLoadCompeted;
    public bool  error;
    public long usetime;
    public long starttime;

    public bool isstart;
}
