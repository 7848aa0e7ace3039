/*
 * Parses t_npcCityInfoBean records sequentially from t_npcCityInfoBean.bytes, supplied by the
 * ConfLoader singleton, storing each bean in a list and in a map keyed by t_id. Callers read
 * results through getList and getMap after loadDataFromBin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_npcCityInfoContainer {
    List<t_npcCityInfoBean> list = new List<t_npcCityInfoBean>();
    Dictionary<int, t_npcCityInfoBean> map = new Dictionary<int, t_npcCityInfoBean>();
public List<t_npcCityInfoBean> getList() {
        return this.list;
    }

public Dictionary<int, t_npcCityInfoBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_npcCityInfoBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                // One bean is built per pass. Reading stops once Available reports 0 bytes or a
                // bean's LoadData throws, and the records already added are kept.
                while (0 != inputFile.Available()) {
                    t_npcCityInfoBean dataBean = new t_npcCityInfoBean();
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
            Logger.err("找不到配置数据：" + typeof(t_npcCityInfoBean).Name + ".bytes");
        }

    }

}
}
