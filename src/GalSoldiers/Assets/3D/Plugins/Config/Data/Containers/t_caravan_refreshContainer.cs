/*
 * Reads every t_caravan_refreshBean record from the asset t_caravan_refreshBean.bytes into a list
 * and a dictionary keyed by t_id. The list keeps the order the records were read in. Call
 * loadDataFromBin first, because getList and getMap return these same collections, which all
 * callers share.
 */
using Data.Beans;
using System;
using System.Collections.Generic;
using System.IO;

namespace Data.Containers
{
	public class t_caravan_refreshContainer
	{
		private List<t_caravan_refreshBean> list = new List<t_caravan_refreshBean>();

		private Dictionary<int, t_caravan_refreshBean> map = new Dictionary<int, t_caravan_refreshBean>();

		public List<t_caravan_refreshBean> getList()
		{
			return this.list;
		}

		public Dictionary<int, t_caravan_refreshBean> getMap()
		{
			return this.map;
		}

		public void loadDataFromBin()
		{
			this.list.Clear();
			// Both collections are emptied first, so a second load replaces the first one rather
			// than throwing on t_ids already in the map.
			this.map.Clear();
			Stream stream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_caravan_refreshBean).Name + ".bytes");
			if (stream != null)
			{
				DataInputStream dataInputStream = new DataInputStream(stream);
				try
				{
					while (dataInputStream.Available() != 0)
					{
						t_caravan_refreshBean t_caravan_refreshBean = new t_caravan_refreshBean();
						t_caravan_refreshBean.LoadData(dataInputStream);
						this.list.Add(t_caravan_refreshBean);
						this.map.Add(t_caravan_refreshBean.t_id, t_caravan_refreshBean);
					}
				}
				catch (Exception ex)
				{
					Logger.err("import data error: " + ex.ToString());
				}
				dataInputStream.Close();
				stream.Dispose();
			}
			else
			{
				Logger.err("找不到配置数据：" + typeof(t_caravan_refreshBean).Name + ".bytes");
			}
		}
	}
}
