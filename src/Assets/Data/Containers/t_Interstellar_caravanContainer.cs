/*
 * Loads every t_Interstellar_caravanBean record from the resource t_Interstellar_caravanBean.bytes
 * into a list kept in file order and a dictionary keyed by t_id. loadDataFromBin must run before
 * getList or getMap return any rows, and each call first discards the previous contents.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Data.Containers {

	public class t_Interstellar_caravanContainer {
		List<Data.Beans.t_Interstellar_caravanBean> list = new List<Data.Beans.t_Interstellar_caravanBean>();
		Dictionary<int, Data.Beans.t_Interstellar_caravanBean> map = new Dictionary<int, Data.Beans.t_Interstellar_caravanBean>();

		/** 默认构造函数 */
		public t_Interstellar_caravanContainer() {
		}
			
		public List<Data.Beans.t_Interstellar_caravanBean> getList(){
			return this.list;
		}
		
		public Dictionary<int, Data.Beans.t_Interstellar_caravanBean> getMap(){
			return this.map;
		}
		
		public void loadDataFromBin(){
			list.Clear ();
			map.Clear ();

			System.IO.Stream stream = ConfLoader.Singleton.getStreamByteName(typeof(Data.Beans.t_Interstellar_caravanBean).Name + ".bytes");

			if (stream != null) {
				DataInputStream dis = new DataInputStream(stream);
				try{
					// Records are read back to back until no bytes remain. A duplicate t_id makes
					// map.Add throw after list.Add has run, so that row is in the list but not the
					// map, and loading stops there.
					while ( dis.Available() != 0 ) {
						Data.Beans.t_Interstellar_caravanBean item = new Data.Beans.t_Interstellar_caravanBean();
						item.LoadData(dis);
						list.Add (item);
						map.Add(item.t_id, item);
					}
				}catch(Exception e){
					Logger.err("import data error: " + e.ToString());
				}
				dis.Close();
				stream.Dispose();
			} else {
				Logger.err("找不到配置数据：" + typeof(Data.Beans.t_Interstellar_caravanBean).Name + ".bytes");
			}
		}
	}
}
