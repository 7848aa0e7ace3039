/*
 * Reads all t_chronicleBean records from t_chronicleBean.bytes into a list in stored order and a
 * dictionary keyed by t_id, with both holding the same objects. loadDataFromBin clears and refills
 * them, and getList and getMap return them for direct shared use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_chronicleContainer {
    List<t_chronicleBean> list = new List<t_chronicleBean>();
    Dictionary<int, t_chronicleBean> map = new Dictionary<int, t_chronicleBean>();
public List<t_chronicleBean> getList() {
        return this.list;
    }

public Dictionary<int, t_chronicleBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_chronicleBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_chronicleBean dataBean = new t_chronicleBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // Add throws if the t_id is already in the map. The catch then ends the load,
                    // so the list holds one row more than the map, and later rows are not read.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_chronicleBean).Name + ".bytes");
        }

    }

}
}
