/*
 * Decodes t_landNameBean records in sequence from t_landNameBean.bytes into a list in read order
 * and a dictionary keyed by t_id. Both are returned as they are by the getters, so loadDataFromBin
 * must run before any lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_landNameContainer {
    List<t_landNameBean> list = new List<t_landNameBean>();
    Dictionary<int, t_landNameBean> map = new Dictionary<int, t_landNameBean>();
public List<t_landNameBean> getList() {
        return this.list;
    }

public Dictionary<int, t_landNameBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // typeof(t_landNameBean).Name yields "t_landNameBean", so the loader is asked for
        // "t_landNameBean.bytes". A null result goes to the error branch.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_landNameBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_landNameBean dataBean = new t_landNameBean();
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
            Logger.err("找不到配置数据：" + typeof(t_landNameBean).Name + ".bytes");
        }

    }

}
}
