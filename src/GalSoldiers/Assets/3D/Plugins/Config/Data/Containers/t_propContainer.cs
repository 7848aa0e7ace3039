/*
 * Loads t_propBean records from t_propBean.bytes via the ConfLoader singleton into a list in read
 * order and a map from t_id to bean. Both are cleared first, so each loadDataFromBin call starts
 * from empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_propContainer {
    List<t_propBean> list = new List<t_propBean>();
    Dictionary<int, t_propBean> map = new Dictionary<int, t_propBean>();
public List<t_propBean> getList() {
        return this.list;
    }

public Dictionary<int, t_propBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_propBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // Each pass creates one bean and lets LoadData read its fields from the stream,
                // and the loop ends when Available reports 0.
                while (0 != inputFile.Available()) {
                    t_propBean dataBean = new t_propBean();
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
            // Nothing is thrown on a missing stream; the error is logged and both collections stay
            // empty.
            Logger.err("找不到配置数据：" + typeof(t_propBean).Name + ".bytes");
        }

    }

}
}
