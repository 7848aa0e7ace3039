/*
 * Reads every t_exerciseBean record stored in t_exerciseBean.bytes into a list that keeps their
 * order and into a dictionary that finds one by t_id. Calling loadDataFromBin again rebuilds both,
 * and the getters hand back those same instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_exerciseContainer {
    List<t_exerciseBean> list = new List<t_exerciseBean>();
    Dictionary<int, t_exerciseBean> map = new Dictionary<int, t_exerciseBean>();
public List<t_exerciseBean> getList() {
        return this.list;
    }

public Dictionary<int, t_exerciseBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        // Clearing both collections before the read keeps them in step, and it stops a reload from
        // failing on keys already in the map.
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_exerciseBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_exerciseBean dataBean = new t_exerciseBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A second row with the same t_id makes Add throw. Loading then ends with that
                    // row already in the list, so the list can be one row longer than the map.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_exerciseBean).Name + ".bytes");
        }

    }

}
}
