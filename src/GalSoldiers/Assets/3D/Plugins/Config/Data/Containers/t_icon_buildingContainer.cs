/*
 * Reads t_icon_buildingBean records one by one from t_icon_buildingBean.bytes into a list in
 * stored order and a dictionary keyed by t_id. loadDataFromBin rebuilds both, and getList and
 * getMap expose them directly for shared lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_icon_buildingContainer {
    List<t_icon_buildingBean> list = new List<t_icon_buildingBean>();
    Dictionary<int, t_icon_buildingBean> map = new Dictionary<int, t_icon_buildingBean>();
public List<t_icon_buildingBean> getList() {
        return this.list;
    }

public Dictionary<int, t_icon_buildingBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_icon_buildingBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_icon_buildingBean dataBean = new t_icon_buildingBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A duplicate t_id makes Add throw. Loading then stops, and the row is left in
                    // the list without a map entry, along with all the earlier rows.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            // Only an error naming "t_icon_buildingBean.bytes" is logged. The collections stay
            // empty after the clear above.
            Logger.err("找不到配置数据：" + typeof(t_icon_buildingBean).Name + ".bytes");
        }

    }

}
}
