/*
 * Loads t_notifyBean configuration rows from a binary stream into two views of the same objects.
 * One is a list in read order and the other a dictionary from t_id to bean, and getList and getMap
 * hand both out directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_notifyContainer {
    List<t_notifyBean> list = new List<t_notifyBean>();
    Dictionary<int, t_notifyBean> map = new Dictionary<int, t_notifyBean>();
public List<t_notifyBean> getList() {
        return this.list;
    }

public Dictionary<int, t_notifyBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_notifyBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_notifyBean dataBean = new t_notifyBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Runs after both normal completion and a caught read error, since the catch takes any
            // Exception. The reader and stream are therefore closed either way.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_notifyBean).Name + ".bytes");
        }

    }

}
}
