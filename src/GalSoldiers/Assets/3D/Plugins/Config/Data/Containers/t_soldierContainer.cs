/*
 * Reads the t_soldierBean config table into a t_id-keyed dictionary and a list that keeps file
 * order. Both collections are filled by loadDataFromBin, which can be called again to reload them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_soldierContainer {
    List<t_soldierBean> list = new List<t_soldierBean>();
    Dictionary<int, t_soldierBean> map = new Dictionary<int, t_soldierBean>();
public List<t_soldierBean> getList() {
        return this.list;
    }

public Dictionary<int, t_soldierBean> getMap() {
        return this.map;
    }

    /// <summary>
    /// Clearing first makes a reload replace the rows rather than append to them, and keeps a
    /// second pass from hitting duplicate keys.
    /// </summary>
    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // The resource name comes from the bean type, here "t_soldierBean" + ".bytes" =
        // "t_soldierBean.bytes".
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_soldierBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_soldierBean dataBean = new t_soldierBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // Any read or duplicate-key error stops the load but keeps the rows read so far,
                // then falls through to the close below.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_soldierBean).Name + ".bytes");
        }

    }

}
}
