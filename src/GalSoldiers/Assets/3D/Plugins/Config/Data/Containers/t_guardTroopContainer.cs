/*
 * Builds the t_guardTroopBean table from its binary asset. It reads records in sequence into a
 * list that preserves their order and into a dictionary keyed by t_id. The getters return these
 * live collections, so later loads change what earlier callers see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_guardTroopContainer {
    List<t_guardTroopBean> list = new List<t_guardTroopBean>();
    Dictionary<int, t_guardTroopBean> map = new Dictionary<int, t_guardTroopBean>();
public List<t_guardTroopBean> getList() {
        return this.list;
    }

public Dictionary<int, t_guardTroopBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // The asset name comes from the bean's type name, so this asks for
        // "t_guardTroopBean.bytes". A null return takes the error branch below.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_guardTroopBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_guardTroopBean dataBean = new t_guardTroopBean();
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
            Logger.err("找不到配置数据：" + typeof(t_guardTroopBean).Name + ".bytes");
        }

    }

}
}
