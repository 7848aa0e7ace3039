/*
 * Loads t_platformlimitBean configuration entries from a ConfLoader-provided stream into a list
 * and a t_id-keyed map holding the same objects. Any earlier contents are replaced on every call
 * to loadDataFromBin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_platformlimitContainer {
    List<t_platformlimitBean> list = new List<t_platformlimitBean>();
    Dictionary<int, t_platformlimitBean> map = new Dictionary<int, t_platformlimitBean>();
public List<t_platformlimitBean> getList() {
        return this.list;
    }

public Dictionary<int, t_platformlimitBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_platformlimitBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Records are read until Available reports 0. Any exception from LoadData or from
                // a duplicate t_id is logged by the catch and stops the loop, and the beans added
                // so far are kept in the collections.
                while (0 != inputFile.Available()) {
                    t_platformlimitBean dataBean = new t_platformlimitBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_platformlimitBean).Name + ".bytes");
        }

    }

}
}
