/*
 * Loads the battle buff table from t_battle_buffBean.bytes. The list keeps rows in file order, and
 * the dictionary maps t_id to the same objects, so an edit made through one is seen through the
 * other.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Data.Containers {

	public class t_battle_buffContainer {
		List<Data.Beans.t_battle_buffBean> list = new List<Data.Beans.t_battle_buffBean>();
		Dictionary<int, Data.Beans.t_battle_buffBean> map = new Dictionary<int, Data.Beans.t_battle_buffBean>();

		/** 默认构造函数 */
		public t_battle_buffContainer() {
		}
			
		public List<Data.Beans.t_battle_buffBean> getList(){
			return this.list;
		}
		
		public Dictionary<int, Data.Beans.t_battle_buffBean> getMap(){
			return this.map;
		}
		
		public void loadDataFromBin(){
			list.Clear ();
			map.Clear ();

			System.IO.Stream stream = ConfLoader.Singleton.getStreamByteName(typeof(Data.Beans.t_battle_buffBean).Name + ".bytes");

			if (stream != null) {
				DataInputStream dis = new DataInputStream(stream);
				try{
					while ( dis.Available() != 0 ) {
						Data.Beans.t_battle_buffBean item = new Data.Beans.t_battle_buffBean();
						item.LoadData(dis);
						list.Add (item);
						// Dictionary.Add throws on a repeated t_id; the catch below then ends the
						// load, leaving that row only in the list.
						map.Add(item.t_id, item);
					}
				}catch(Exception e){
					Logger.err("import data error: " + e.ToString());
				}
				dis.Close();
				stream.Dispose();
			} else {
				Logger.err("找不到配置数据：" + typeof(Data.Beans.t_battle_buffBean).Name + ".bytes");
			}
		}
	}
}
