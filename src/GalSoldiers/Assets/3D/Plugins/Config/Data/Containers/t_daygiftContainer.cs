/*
 * Turns the binary asset t_daygiftBean.bytes into t_daygiftBean objects. They are held in a list
 * in file order and in a dictionary for lookup by t_id. loadDataFromBin resets and refills both,
 * and getList and getMap return them for shared use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_daygiftContainer {
    List<t_daygiftBean> list = new List<t_daygiftBean>();
    Dictionary<int, t_daygiftBean> map = new Dictionary<int, t_daygiftBean>();
public List<t_daygiftBean> getList() {
        return this.list;
    }

public Dictionary<int, t_daygiftBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_daygiftBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_daygiftBean dataBean = new t_daygiftBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // A read failure or a duplicate-key failure is only logged. The method still
                // returns normally with the table partly filled, and the void return gives callers
                // no sign of the failure.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_daygiftBean).Name + ".bytes");
        }

    }

}
}
