/*
 * Loads the t_itemBean table from t_itemBean.bytes into a list that keeps the order of the records
 * and a dictionary for lookup by t_id. getList and getMap return these shared instances, which
 * loadDataFromBin empties and refills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_itemContainer {
    List<t_itemBean> list = new List<t_itemBean>();
    Dictionary<int, t_itemBean> map = new Dictionary<int, t_itemBean>();
public List<t_itemBean> getList() {
        return this.list;
    }

public Dictionary<int, t_itemBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_itemBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_itemBean itemBean = new t_itemBean();
                    itemBean.LoadData(inputFile);
                    this.list.Add(itemBean);
                    this.map.Add(itemBean.t_id, itemBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Runs both after a full read and after a logged failure. It closes the reader first
            // and then disposes the stream it wraps.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_itemBean).Name + ".bytes");
        }

    }

}
}
